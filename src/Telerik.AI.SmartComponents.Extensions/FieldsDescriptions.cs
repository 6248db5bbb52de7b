/*
 * Holds fixed descriptive texts for the parameters of grid operations: field names, filter and
 * logical operators, sort and group directions, and the highlight and select fields. The texts are
 * worded as instructions addressed to a language model.
 */
namespace Telerik.AI.SmartComponents.Extensions
{
    internal static class FieldsDescriptions
    {
        internal const string Field = "The field to filter by. For example, 'name', 'age', etc.";
        /// <summary>
        /// This is a verbatim string, so its line breaks and leading indentation are part of the
        /// value. Reformatting this source therefore changes the text.
        /// </summary>
        internal const string LogicalOperator = @"The logical operator to use for combining multiple filters. For example, 'and', 'or'.
            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here’s how you might approach it:
            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.
            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').
            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).";
        internal const string FilterOperator = "The operator to use for filtering. For example, 'equalto', 'contains', 'startswith', etc.";
        internal const string SortField = "The name of the field to sort by.";
        internal const string SortDirection = "The direction of sorting. Can be either 'asc' for ascending or 'desc' for descending.";
        internal const string GroupField = "The name of the field to group by.";
        internal const string GroupDirection = "The direction of grouping. Can be either 'asc' for ascending or 'desc' for descending.";
        /// <summary>
        /// The second sentence tells the model to leave this field unused when the request
        /// describes cells chosen by a condition. SelectField below repeats the same rule for
        /// selection.
        /// </summary>
        internal const string HighlightField = @"The field to highlight by. For example, 'name', 'age', etc. 
        Do not use this field if it is describing a cell or cells that should be highlighted based on a condition.";
        internal const string SelectField = @"The field to select cells by. For example, 'name', 'age', etc. 
        Do not use this field if it is describing a cell or cells that should be selected based on a condition.";
    }
}
