/*
 * Reads a JSON array of highlight groups into CompositeHighlight objects and writes them back with
 * the default serializer. Each array item contributes its "logic", a flat list of conditions from
 * "filters" and boolean flags from "cells"; any of the three may be absent, leaving the
 * corresponding default in place.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions;

internal class GridAIResponseHighlightConverter : JsonConverter<List<CompositeHighlight>?>
{
    public override List<CompositeHighlight>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        using var doc = JsonDocument.ParseValue(ref reader);
        var root = doc.RootElement;

        // Any root that is not an array, such as an object or a JSON null, yields null instead of
        // an empty list.
        if (root.ValueKind != JsonValueKind.Array)
            return null;

        var highlights = new List<CompositeHighlight>();

        foreach (var highlightElement in root.EnumerateArray())
        {
            var compositeHighlight = new CompositeHighlight();

            if (highlightElement.TryGetProperty("logic", out var logicProp))
                compositeHighlight.LogicalOperator = CommonConverters.ParseLogicalOperator(logicProp.GetString());

            // Each entry is read as a single Filter; unlike
            // CommonConverters.DeserializeCompositeFilter, no entry is treated as a nested group
            // here.
            if (highlightElement.TryGetProperty("filters", out var filtersProp) && filtersProp.ValueKind == JsonValueKind.Array)
            {
                foreach (var filterElement in filtersProp.EnumerateArray())
                {
                    var filter = CommonConverters.DeserializeFilter(filterElement);
                    compositeHighlight.Filters.Add(filter);
                }
            }

            if (highlightElement.TryGetProperty("cells", out var cellsProp) && cellsProp.ValueKind == JsonValueKind.Object)
            {
                foreach (var cellProp in cellsProp.EnumerateObject())
                {
                    // Only true/false values are kept, so {"a": true, "b": "yes"} stores just a =
                    // true and drops b without error.
                    if (cellProp.Value.ValueKind == JsonValueKind.True || cellProp.Value.ValueKind == JsonValueKind.False)
                        compositeHighlight.Cells[cellProp.Name] = cellProp.Value.GetBoolean();
                }
            }

            highlights.Add(compositeHighlight);
        }

        return highlights;
    }

    public override void Write(Utf8JsonWriter writer, List<CompositeHighlight>? value, JsonSerializerOptions options)
    {
        // Create new options without this converter to avoid infinite recursion
        var newOptions = new JsonSerializerOptions(options);
        newOptions.Converters.Clear();

        JsonSerializer.Serialize(writer, value, newOptions);
    }
}
