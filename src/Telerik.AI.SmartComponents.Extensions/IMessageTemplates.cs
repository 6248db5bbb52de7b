/*
 * Contract for user-facing message texts, with one read-only string per outcome. It has applied,
 * missing-field and cleared results for filtering, sorting, grouping, highlighting and selection,
 * plus page, column and export changes and a no-changes case. Highlighting and selection have
 * separate cell and row variants for the applied result.
 */
namespace Telerik.AI.SmartComponents.Extensions
{
    public interface IMessageTemplates
    {
        string FilteringApplied { get; }
        string FilteringMissingField { get; }
        string FilteringCleared { get; }
        string SortingApplied { get; }
        string SortingMissingField { get; }
        string SortingCleared { get; }
        string GroupingApplied { get; }
        string GroupingMissingField { get; }
        string GroupingCleared { get; }
        string CellHighlightingApplied { get; }
        string RowHighlightingApplied { get; }
        string HighlightingMissingField { get; }
        string HighlightingCleared { get; }
        string CellSelectApplied { get; }
        string RowSelectApplied { get; }
        string SelectMissingField { get; }
        string SelectCleared { get; }
        string NoChanges { get; }
        string PageChanged { get; }
        string PageSizeChanged { get; }
        string ColumnReordered { get; }
        string ColumnResized { get; }
        string ColumnLocked { get; }
        string ColumnUnlocked { get; }
        string ColumnShown { get; }
        string ColumnHidden { get; }
        string ExportedToExcel { get; }
        string ExportedToPDF { get; }
        string ExportedToCSV { get; }
    }
}
