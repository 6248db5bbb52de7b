/*
 * Plugs CompositeFilter into System.Text.Json: reading hands the parsed element to the shared
 * CommonConverters logic, and writing serializes the object with a copy of the options that has no
 * converters.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions;

internal class GridAIResponseFilterConverter : JsonConverter<CompositeFilter>
{
    public override CompositeFilter? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Every value taken from the document is a string or a primitive, so disposing it when
        // Read returns leaves the built filter intact.
        using var doc = JsonDocument.ParseValue(ref reader);
        return DeserializeCompositeFilter(doc.RootElement);
    }

    public override void Write(Utf8JsonWriter writer, CompositeFilter value, JsonSerializerOptions options)
    {
        // Create new options without this converter to avoid infinite recursion
        var newOptions = new JsonSerializerOptions(options);
        // Clear removes every converter registered on the copy, not only this one, so nothing
        // registered there applies during the nested write.
        newOptions.Converters.Clear();

        JsonSerializer.Serialize(writer, value, newOptions);
    }

    private static CompositeFilter? DeserializeCompositeFilter(JsonElement filterElement) => CommonConverters.DeserializeCompositeFilter(filterElement);
}
