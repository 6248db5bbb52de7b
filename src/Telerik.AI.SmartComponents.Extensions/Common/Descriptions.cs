/*
 * Holds fixed description strings for command parameters: selection, paging, column reordering,
 * resizing, locking, visibility, header display and export file names. The wording is addressed to
 * whatever fills in the parameters, telling it, for example, to turn a field name into a column ID
 * or to pick a column by position and type. Both classes contain only internal constants with no
 * logic, so editing them changes only text.
 */
namespace Telerik.AI.SmartComponents.Extensions;

/// <summary>
/// One-line descriptions. The select entries overlap SelectDescriptions, which gives longer,
/// multi-line guidance on the same ideas.
/// </summary>
internal static class ParameterDescriptions
{
    internal const string SelectField = "The field to base selection criteria on.";
    internal const string SelectLogicalOperator = "The logical operator for combining multiple selection criteria: 'and' or 'or'.";
    internal const string SelectFilterOperator = "The operator to use for selection criteria: 'equalto', 'contains', 'startswith', etc.";
    internal const string SelectValue = "The value to match for selection criteria.";
    /// <summary>
    /// Page numbers are described as 1-based, so the first page should arrive as 1, not 0.
    /// </summary>
    internal const string PageNumber = "The page number to navigate to (1-based).";
    internal const string PageSize = "The number of items to display per page.";
    
    // Column manipulation descriptions
    internal const string RepositionColumnId = "The unique identifier of the column to reposition. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    /// <summary>
    /// Positions are also 1-based, so moving a column to the front means position 1.
    /// </summary>
    internal const string RepositionColumnPosition = "The new position for the column (1-based, where 1 is the first position).";
    internal const string ResizeColumnId = "The unique identifier of the column to resize. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    /// <summary>
    /// Width is a free-form CSS string, not a number, so "200px", "20%" and "auto" are all valid
    /// under this text.
    /// </summary>
    internal const string ResizeColumnWidth = "The new width for the column. Can be any valid CSS width value, including absolute units (px, cm, etc.), relative units (em, rem, vw, %), or keywords (auto, max-content, fit-content, etc.).";
    /// <summary>
    /// The lock, unlock, show and hide ID texts repeat the reposition and resize wording with only
    /// the verb changed, so an edit to one usually belongs in all six.
    /// </summary>
    internal const string LockColumnId = "The unique identifier of the column to lock. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    internal const string UnlockColumnId = "The unique identifier of the column to unlock. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    internal const string ShowColumnId = "The unique identifier of the column to show. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    internal const string HideColumnId = "The unique identifier of the column to hide. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.";
    /// <summary>
    /// The header is for response messages only; the ID parameters identify the column itself.
    /// </summary>
    internal const string ColumnHeader = "The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.";
    /// <summary>
    /// Only two values are described: 'start' locks to the left and 'end' locks to the right.
    /// </summary>
    internal const string LockColumnPosition = "The lock position for the column: 'start' for locking to the left, 'end' for locking to the right.";
    
    // Export descriptions
    internal const string ExportExcelFileName = "Optional filename for the exported Excel file.";
    internal const string ExportPDFFileName = "Optional filename for the exported PDF file.";
    internal const string ExportCSVFileName = "Optional filename for the exported CSV file.";
}

internal static class SelectDescriptions
{
    /// <summary>
    /// This is a verbatim string, so its line breaks and the indentation of each continuation line
    /// are part of the value. Reformatting the source therefore changes the text.
    /// </summary>
    internal const string LogicalOperator = @"The logical operator to use for combining multiple filters. For example, 'and', 'or'.
            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here's how you might approach it:
            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.
            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').
            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).";

    internal const string FilterOperator = @"The operator to use for selection.
            For example, 'equalto', 'contains', 'startswith', etc.";
    internal const string Value = @"The value that determines which items to select.
            For example, 'John', 30, etc.";
    /// <summary>
    /// An empty string here means row selection rather than cell selection, as the last sentence
    /// tells the reader.
    /// </summary>
    internal const string Cell = @"The cell to select. This refers to the specific column or field in the grid
            where selection should be applied. For example, 'name' refers to the Name column,
            and 'age' refers to the Age column. Use the field name as defined in the grid's data model.
            Selection will only be applied to the specified cell(s) in each row that match the criteria.
            Example: 'Select firstname and age cells' or 'Mark salary, position and timeAtWork cells that...'
            If 'row' is specified in the prompt keep the cell to empty string.";
}
