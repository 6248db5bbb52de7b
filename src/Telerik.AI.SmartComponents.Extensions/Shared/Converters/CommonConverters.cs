/*
 * Parses JSON elements from model responses into the filter model: logic and operator strings map
 * to enums, raw values map to CLR primitives, and objects map to Filter or nested CompositeFilter
 * instances. DeserializeCompositeFilter walks the "filters" array recursively and uses
 * DeserializeFilter for the leaves. Unknown or missing strings fall back to And and EqualTo
 * instead of failing.
 */
using System;
using System.Text.Json;

namespace Telerik.AI.SmartComponents.Extensions;

internal static class CommonConverters
{
    /// <summary>
    /// Matching ignores case, so "OR" gives Or; null, an empty string or any other text gives And.
    /// </summary>
    internal static FilterCompositionLogicalOperator ParseLogicalOperator(string? logicalOperator) => logicalOperator?.ToLowerInvariant() switch
    {
        "and" => FilterCompositionLogicalOperator.And,
        "or" => FilterCompositionLogicalOperator.Or,
        _ => FilterCompositionLogicalOperator.And,// Default fallback
    };

    /// <summary>
    /// Only the short and camel-case names listed are recognized, ignoring case; "lt" gives
    /// LessThan, while "&lt;" or null falls back to EqualTo.
    /// </summary>
    internal static FilterOperator ParseOperator(string? op) => op?.ToLowerInvariant() switch
    {
        "lt" => FilterOperator.LessThan,
        "lte" => FilterOperator.LessThanOrEqual,
        "equalto" => FilterOperator.EqualTo,
        "notequalto" => FilterOperator.NotEqualTo,
        "gt" => FilterOperator.GreaterThan,
        "gte" => FilterOperator.GreaterThanOrEqual,
        "startswith" => FilterOperator.StartsWith,
        "endswith" => FilterOperator.EndsWith,
        "contains" => FilterOperator.Contains,
        "doesnotcontain" => FilterOperator.DoesNotContain,
        "isnull" => FilterOperator.IsNull,
        "isnotnull" => FilterOperator.IsNotNull,
        "isempty" => FilterOperator.IsEmpty,
        "isnotempty" => FilterOperator.IsNotEmpty,
        _ => FilterOperator.EqualTo,
    };

    /// <summary>
    /// Numbers try Int32, then Int64, then UInt64 before Double, so 5 becomes an int, 3000000000 a
    /// long and 1.5 a double. A string in a format TryGetDateTime accepts becomes a DateTime, any
    /// other string stays a string, and objects and arrays yield null.
    /// </summary>
    internal static object? ParseJsonElementValue(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Number when element.TryGetInt32(out var intValue) => intValue,
        JsonValueKind.Number when element.TryGetInt64(out var longValue) => longValue,
        JsonValueKind.Number when element.TryGetUInt32(out var uint32Value) => uint32Value,
        JsonValueKind.Number when element.TryGetUInt64(out var uint64Value) => uint64Value,
        JsonValueKind.Number when element.TryGetInt16(out var shortValue) => shortValue,
        JsonValueKind.Number when element.TryGetUInt16(out var ushortValue) => ushortValue,
        JsonValueKind.Number when element.TryGetByte(out var byteValue) => byteValue,
        JsonValueKind.Number when element.TryGetSByte(out var sbyteValue) => sbyteValue,
        JsonValueKind.Number when element.TryGetDouble(out var doubleValue) => doubleValue,
        JsonValueKind.Number when element.TryGetDecimal(out var decimalValue) => decimalValue,
        JsonValueKind.Number when element.TryGetSingle(out var floatValue) => floatValue,
        JsonValueKind.String when element.TryGetDateTime(out var dateValue) => dateValue,
        JsonValueKind.String => element.GetString(),
        JsonValueKind.True or JsonValueKind.False => element.GetBoolean(),
        JsonValueKind.Undefined or JsonValueKind.Null => null,
        _ => null
    };

    /// <summary>
    /// The element must be a JSON object, since TryGetProperty throws InvalidOperationException on
    /// any other kind; each missing key leaves the Filter's default.
    /// </summary>
    internal static Filter DeserializeFilter(JsonElement element)
    {
        var filter = new Filter();

        if (element.TryGetProperty("field", out var fieldProp))
            filter.Field = fieldProp.GetString() ?? string.Empty;

        if (element.TryGetProperty("operator", out var operatorProp))
        {
            var opString = operatorProp.GetString() ?? string.Empty;
            // The operator is stored as the enum name, so "lt" is kept as "LessThan" and later
            // written by Serialize as "lessthan".
            filter.Operator = ParseOperator(opString).ToString();
        }

        if (element.TryGetProperty("value", out var valueProp))
            filter.Value = ParseJsonElementValue(valueProp);

        return filter;
    }

    internal static CompositeFilter? DeserializeCompositeFilter(JsonElement element)
    {
        if (element.ValueKind == JsonValueKind.Null || element.ValueKind == JsonValueKind.Undefined)
            return null;

        var compositeFilter = new CompositeFilter();

        // Deserialize logical operator
        if (element.TryGetProperty("logic", out var logicProp))
            compositeFilter.LogicalOperator = ParseLogicalOperator(logicProp.GetString());

        // Deserialize filters array
        if (element.TryGetProperty("filters", out var filtersProp) && filtersProp.ValueKind == JsonValueKind.Array)
        {
            foreach (var filterElement in filtersProp.EnumerateArray())
            {
                // Only the presence of a "filters" key decides the kind: an element that has one
                // becomes a nested group, read recursively, and any other becomes a leaf
                // condition.
                object filter = filterElement.TryGetProperty("filters", out _) ? DeserializeCompositeFilter(filterElement)! : DeserializeFilter(filterElement);
                compositeFilter.Filters.Add(filter);
            }
        }

        return compositeFilter;
    }
}
