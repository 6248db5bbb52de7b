/*
 * Holds fixed function names, one per grid operation: 21 in all, matching the 21 entries in
 * FunctionDescriptions and the 21 command types that CommandListConverter accepts. The names
 * differ from the command discriminators, for example GetSort against GridSort.
 */
namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Centralized constants for function names used throughout the system.
    /// </summary>
    internal static class FunctionNames
    {
        internal const string GetSortFunctionName = "GetSort";
        internal const string GetFilterFunctionName = "GetFilter";
        internal const string GetGroupFunctionName = "GetGroup";
        /// <summary>
        /// Only the highlight and select names carry a Descriptor suffix, so these names cannot be
        /// built from the operation name alone.
        /// </summary>
        internal const string GetHighlightDescriptorFunctionName = "GetHighlightDescriptor";
        internal const string GetClearFilterFunctionName = "GetClearFilter";
        internal const string GetClearSortFunctionName = "GetClearSort";
        internal const string GetClearGroupFunctionName = "GetClearGroup";
        internal const string GetClearHighlightDescriptorFunctionName = "GetClearHighlightDescriptor";
        internal const string GetSelectDescriptorFunctionName = "GetSelectDescriptor";
        internal const string GetClearSelectDescriptorFunctionName = "GetClearSelectDescriptor";
        internal const string GetPageFunctionName = "GetPage";
        internal const string GetPageSizeFunctionName = "GetPageSize";
        /// <summary>
        /// This name says Reposition, while the matching command type is GridColumnReorder, so
        /// function names and command types cannot be swapped for one another.
        /// </summary>
        internal const string GetRepositionColumnFunctionName = "GetRepositionColumn";
        internal const string GetResizeColumnFunctionName = "GetResizeColumn";
        internal const string GetLockColumnFunctionName = "GetLockColumn";
        internal const string GetUnlockColumnFunctionName = "GetUnlockColumn";
        internal const string GetShowColumnFunctionName = "GetShowColumn";
        internal const string GetHideColumnFunctionName = "GetHideColumn";
        internal const string GetExportExcelFunctionName = "GetExportExcel";
        internal const string GetExportPDFFunctionName = "GetExportPDF";
        internal const string GetExportCSVFunctionName = "GetExportCSV";
    }
}
