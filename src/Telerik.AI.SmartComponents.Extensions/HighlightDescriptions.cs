/*
 * Holds fixed descriptive texts for highlight parameters, worded as instructions to a language
 * model. They cover the logical operator that combines conditions, the match operator, the value
 * to compare against, and the target cell.
 */
using System;

namespace Telerik.AI.SmartComponents.Extensions
{
    internal static class HighlightDescriptions
    {
        /// <summary>
        /// Same wording as FieldsDescriptions.LogicalOperator except for the apostrophe in
        /// "Here's": this one is straight, the other is curly.
        /// </summary>
        internal const string LogicalOperator = @"The logical operator to use for combining multiple filters. For example, 'and', 'or'.
            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here's how you might approach it:
            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.
            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').
            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).";
        internal const string FilterOperator = @"The operator to use for highlighting (marking, emphasizing, or drawing attention to).
            For example, 'equalto', 'contains', 'startswith', etc.";
        /// <summary>
        /// A regular string with an explicit \r\n and spaces, reproducing the line break and
        /// indentation that the verbatim strings beside it contain.
        /// </summary>
        internal const string Value = "The value that determines which items to highlight (marking, emphasizing, or drawing attention to).\r\n            For example, 'John', 30, etc.";
        /// <summary>
        /// The closing sentence asks the model for an empty string when the prompt mentions a row,
        /// rather than naming a cell.
        /// </summary>
        internal const string Cell = @"The cell to highlight (marking, emphasizing, or drawing attention to). This refers to the specific column or field in the grid
            where highlighting should be applied. For example, 'name' refers to the Name column,
            and 'age' refers to the Age column. Use the field name as defined in the grid's data model.
            Highlighting will only be applied to the specified cell(s) in each row that match the criteria.
            Example: 'Highlight firstname and age cells' or 'Mark salary, position and timeAtWork cells that...'
            If 'row' is specified in the prompt keep the cell to empty string.";
    }
}
