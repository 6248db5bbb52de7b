/*
 * Builds a tree of filter conditions joined by an and/or logic and turns it into nested
 * string-keyed dictionaries for JSON output. Serialize writes the logic in lower case and then
 * maps each entry of Filters: a Filter becomes a field/operator/value object, a nested
 * CompositeFilter recurses into a fresh dictionary, and any other object becomes an empty one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions;

public class CompositeFilter
{
    [JsonPropertyName("logic")]
    public FilterCompositionLogicalOperator LogicalOperator { get; set; }

    public List<object> Filters { get; set; } = new();

    public IDictionary<string, object> Serialize(IDictionary<string, object> json)
    {
        json["logic"] = LogicalOperator.ToString().ToLowerInvariant();

        // When Filters is empty no "filters" key is written at all, so the output carries only
        // "logic".
        if (Filters.Any())
        {
            json["filters"] = Filters.Select(fd =>
            {
                IDictionary<string, object> nestedObject = new Dictionary<string, object>();

                if (fd is Filter filter)
                {
                    nestedObject["field"] = filter.Field;
                    nestedObject["operator"] = filter.Operator.ToString().ToLowerInvariant();
                    nestedObject["value"] = filter.Value;
                }
                else if (fd is CompositeFilter compositeFilter)
                {
                    return compositeFilter.Serialize(nestedObject);
                }

                return nestedObject;
            }).ToList();
        }

        return json;
    }
}
