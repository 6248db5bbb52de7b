/*
 * Supplies fixed English texts for reporting the result of each grid operation. Most are composite
 * format strings whose numbered placeholders are filled by callers through string.Format, so a
 * literal brace in any of them would need doubling. Each property returns the same literal on
 * every call.
 */
namespace Telerik.AI.SmartComponents.Extensions;

public class MessageTemplates : IMessageTemplates
{
    /// <summary>
    /// Takes three arguments: the field name in {0}, then two further slots printed after "with the
    /// value".
    /// </summary>
    public string FilteringApplied => "Filtered by the field '{0}' with the value {1} {2}";

    public string FilteringMissingField => "Missing required 'field' argument for the filtering.";

    public string FilteringCleared => "Filtering cleared.";

    public string SortingApplied => "Sorted by the field '{0}' in {1} order.";

    public string SortingMissingField => "Missing required 'field' argument for sorting.";

    public string SortingCleared => "Sorting cleared.";

    public string GroupingApplied => "Grouped by the field '{0}' in {1} order.";

    public string GroupingMissingField => "Missing required 'field' argument for grouping.";

    public string GroupingCleared => "Grouping cleared.";

    /// <summary>
    /// Takes four arguments: the highlighted item in {0}, the field in {1}, and two further slots
    /// that complete the condition.
    /// </summary>
    public string CellHighlightingApplied => "'{0}' is highlighted if its field '{1}' is {2} {3}";

    public string RowHighlightingApplied => "Row is highlighted if its field '{0}' is {1} {2}";

    /// <summary>
    /// Ends with "; " and the selection counterpart with ". ", so text appended right after them
    /// stays separated, unlike the other missing-field messages.
    /// </summary>
    public string HighlightingMissingField => "Missing required 'field' argument for the highlighting; ";

    public string HighlightingCleared => "Highlighting cleared.";

    public string CellSelectApplied => "'{0}' is selected if its field '{1}' is {2} {3}";

    public string RowSelectApplied => "Row is selected if its field '{0}' is {1} {2}";

    public string SelectMissingField => "Missing required 'field' argument for the selection. ";

    public string SelectCleared => "Selection cleared.";

    /// <summary>
    /// Has no placeholders, like the other cleared, export and missing-field messages, so it can be
    /// used without formatting.
    /// </summary>
    public string NoChanges => "Your prompt is not related to the Grid's data operations and the service cannot process it. Try again with a different prompt.";

    public string PageChanged => "Changed to page {0}.";

    public string PageSizeChanged => "Changed page size to {0} items per page.";

    public string ColumnReordered => "Column '{0}' moved to position {1}.";
    
    public string ColumnResized => "Column '{0}' resized to {1} width.";

    public string ColumnLocked => "Column '{0}' locked.";

    public string ColumnUnlocked => "Column '{0}' unlocked.";

    public string ColumnShown => "Column '{0}' is now visible.";
    
    public string ColumnHidden => "Column '{0}' is now hidden.";

    public string ExportedToExcel => "Grid data exported to Excel format.";

    public string ExportedToPDF => "Grid data exported to PDF format.";

    public string ExportedToCSV => "Grid data exported to CSV format.";
}
