/*
 * Holds an and/or group of conditions together with a map of cell names to flags, and writes both
 * into nested dictionaries for JSON output. Filters may mix leaf Filter objects and nested
 * CompositeSelectBase groups, and Serialize walks that mix recursively. Cells and Filters start as
 * empty collections, so the mutators and Serialize can be called right after any constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions;

public abstract class CompositeSelectBase
{
    protected CompositeSelectBase()
    {
        
    }

    protected CompositeSelectBase(FilterCompositionLogicalOperator logicalOperator)
    {
        LogicalOperator = logicalOperator;
    }

    protected CompositeSelectBase(FilterCompositionLogicalOperator logicalOperator, IEnumerable<object>? filters)
    {
        LogicalOperator = logicalOperator;
        if (filters != null)
        {
            // The items are copied into a new list, so later changes to the caller's collection do
            // not reach Filters; a null sequence keeps the empty default list.
            Filters = new List<object>(filters);
        }
    }

    [JsonPropertyName("logic")]
    public FilterCompositionLogicalOperator LogicalOperator { get; set; }

    public List<object> Filters { get; set; } = new();

    public Dictionary<string, bool> Cells { get; set; } = new();

    public void AddOrUpdateCell(string cell, bool value = true)
    {
        // The indexer both adds and overwrites, so calling twice with the same cell name keeps
        // only the last value.
        Cells[cell] = value;
    }

    public void AddFilter(object filter)
    {
        // Contains uses object equality, and Filter has no equality override here, so two separate
        // Filter instances with identical field, operator and value are both added; ContainsFilter
        // is the value-based check.
        if (!Filters.Contains(filter))
            Filters.Add(filter);
    }

    public void UpdateFilter(int index, object newDescriptor)
    {
        // An index outside 0 to Count-1 is ignored without any error, so callers cannot tell
        // whether the replacement happened.
        if (index >= 0 && index < Filters.Count)
            Filters[index] = newDescriptor;
    }

    public bool ContainsCell(string cell)
    {
        return Cells.ContainsKey(cell);
    }

    public bool ContainsFilter(Filter descriptor)
    {
        // Only leaf Filter entries are compared, field and operator by string equality and value
        // through object.Equals; conditions inside nested groups are not searched.
        return Filters.OfType<Filter>().Any(fd => fd.Field == descriptor.Field && fd.Operator == descriptor.Operator && Equals(fd.Value, descriptor.Value));
    }
    
    public IDictionary<string, object> Serialize(IDictionary<string, object> json)
    {
        json["logic"] = LogicalOperator.ToString().ToLowerInvariant();
        // Cells is always written, even when empty, and the live dictionary is stored rather than
        // a copy.
        json["cells"] = Cells;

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
                else if (fd is CompositeSelectBase compositeSelect)
                {
                    return compositeSelect.Serialize(nestedObject);
                }

                return nestedObject;
            }).ToList();
        }

        return json;
    }
}
