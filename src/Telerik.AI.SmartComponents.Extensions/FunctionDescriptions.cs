/*
 * Holds fixed descriptions of the callable grid operations, one per operation, worded for a
 * language model. They cover filtering, sorting, grouping, highlighting and selection, the
 * matching clear operations, paging, column changes and exports. Filter and Highlight contain a
 * {0} placeholder for the current date and time.
 */
namespace Telerik.AI.SmartComponents.Extensions
{
    internal static class FunctionDescriptions
    {
        /// <summary>
        /// {0} is a composite-format placeholder. The text must pass through string.Format or a
        /// similar call with the current date and time; otherwise the braces stay in the text
        /// literally. This is also a verbatim string, so its indentation is part of the value.
        /// </summary>
        internal const string Filter = @"Get the filter descriptor for the given field, operator and value.
            If the user's request is about filtering, this tool will be called.
            Do not call this tool if highlight, mark or emphasize is mentioned in the prompt.
            Current date and time is {0}.";
        internal const string Sort = "If the user's request is about sorting.";
        internal const string Group = "If the user's request is about grouping.";
        /// <summary>
        /// Uses the same {0} date-and-time placeholder as Filter, so it needs the same formatting
        /// step before use.
        /// </summary>
        internal const string Highlight = @"Get the highlight descriptor for the given field, operator and value.
            If the user's request is about highlighting (marking, emphasizing, or drawing attention to) an 
            item, this tool will be called. Current date and time is {0}.";
        /// <summary>
        /// Unlike Filter and Highlight, this text has no {0} placeholder, so it carries no current
        /// date.
        /// </summary>
        internal const string Select = @"Get the select cells descriptor for the given field, operator and value.
            If the user's request is about cell selection an 
            item, this tool will be called.";
        /// <summary>
        /// The five clear descriptions each name one kind of grid state to remove, and none of them
        /// takes a parameter.
        /// </summary>
        internal const string ClearFilter = "Clears all filters from the grid.";
        internal const string ClearSort = "Clears all sorting from the grid.";
        internal const string ClearGroup = "Clears all grouping from the grid.";
        internal const string ClearHighlight = "Clears all highlights from the grid.";
        internal const string ClearSelect = "Clears all selection from the grid.";
        internal const string Page = "Changes the current page of the grid to the specified page number.";
        internal const string PageSize = "Changes the number of items displayed per page in the grid.";
        internal const string RepositionColumn = "Changes the position of a column in the grid to a new index.";
        internal const string ResizeColumn = "Changes the width of a column in the grid to a specified pixel value.";
        internal const string LockColumn = "Locks a column in the grid, preventing it from scrolling with other columns.";
        internal const string UnlockColumn = "Unlocks a previously locked column in the grid, allowing it to scroll normally.";
        internal const string ShowColumn = "Makes a hidden column visible in the grid.";
        internal const string HideColumn = "Hides a visible column from the grid display.";
        internal const string ExportExcel = "Exports the current grid data to Excel format.";
        internal const string ExportPDF = "Exports the current grid data to PDF format.";
        internal const string ExportCSV = "Exports the current grid data to CSV format.";
    }
}
