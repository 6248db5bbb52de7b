/*
 * Represents one field/operator/value condition. The typed constructor stores the operator as the
 * string from ToExpectedString and turns the raw text value into a typed value that depends on the
 * operator.
 */
using System;
using System.Globalization;

namespace Telerik.AI.SmartComponents.Extensions;

public class Filter
{
    public string Field { get; set; } = string.Empty;
    public string Operator { get; set; } = string.Empty;
    public object Value { get; set; } = new();

    public Filter()
    {
    }

    public Filter(string field, FilterOperator filterOperator, string value)
    {
        Field = field;
        Operator = filterOperator.ToExpectedString();
        Value = ParseValue(filterOperator, value);
    }

    /// <summary>
    /// For example, EqualTo with "true" yields the boolean true, EqualTo with "1,234" yields the
    /// double 1234 because thousands separators are allowed under the invariant culture, and
    /// GreaterThan with "abc" falls through and returns "abc" unchanged.
    /// </summary>
    internal static object ParseValue(FilterOperator filterOperator, string value)
    {
        switch (filterOperator)
        {
            case FilterOperator.EqualTo:
            case FilterOperator.NotEqualTo:
                // Booleans are tried before numbers, so only text that bool.TryParse accepts
                // becomes a boolean; "1" and "0" become doubles instead.
                if (bool.TryParse(value, out var boolVal))
                    return boolVal;
                if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var numVal))
                    return numVal;
                // A date is returned as its ISO 8601 round-trip ("o") string, not as a DateTime
                // object.
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateVal))
                    return dateVal.ToString("o");
                return value;

            case FilterOperator.GreaterThan:
            case FilterOperator.GreaterThanOrEqual:
            case FilterOperator.LessThan:
            case FilterOperator.LessThanOrEqual:
                if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var doubleVal))
                    return doubleVal;
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateDoubleVal))
                    return dateDoubleVal.ToString("o");
                return value;
                
            // These operators take no operand, so whatever text was passed is replaced by an empty
            // string.
            case FilterOperator.IsEmpty:
            case FilterOperator.IsNotEmpty:
            case FilterOperator.IsNotNull:
            case FilterOperator.IsNull:
                return string.Empty;

            default:
                // Text operators such as Contains or StartsWith keep the raw string as given.
                return value;
        }
    }
}
