/*
 * Builds the text that tells a model which filter values are allowed, listing per column the
 * values it accepts and adding notes that those values must match case exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telerik.AI.SmartComponents.Extensions;

internal static class ValuesDescriptions
{
    internal const string BaseDescription = "The value that determines which items to filter and highlight. For example, 'John', 30, etc.";
    internal const string CaseSensitiveNote = "The values for this field are case-sensitive. You must enter them exactly as shown in the list of allowed values, including all capital and lowercase letters.";
    internal const string ExampleNote = "For example, if the allowed value is Active, entering active or ACTIVE will not be accepted.";
    internal const string AllowedValuesFormat = "Allowed values for field '{0}': {1}.";

    internal static string GetValuesDescription(
        List<GridAIColumn> columns,
        string baseDescription,
        string allowedValuesFormat,
        string caseSensitiveNote,
        string exampleNote)
    {
        // Only columns with at least one value contribute; a column Status with values Active and
        // Closed gives "Allowed values for field 'Status': Active, Closed.", and a null entry
        // inside Values joins as an empty slot.
        var valuesList = columns
            .Where(x => x.Values != null && x.Values.Any())
            .Select(x => string.Format(allowedValuesFormat, x.Field, string.Join(", ", x.Values ?? Array.Empty<string?>())))
            .ToList();

        // When no column has values the joined list is an empty string and is dropped by the
        // whitespace filter, while the two case notes are still appended.
        var descriptionParts = new[]
        {
            baseDescription,
            string.Join(" ", valuesList),
            caseSensitiveNote,
            exampleNote
        };

        // Filter out null or empty strings before joining
        return string.Join(" ", descriptionParts.Where(s => !string.IsNullOrWhiteSpace(s)));
    }
}
