/*
 * Defines string identifiers for grid operations and a command contract with two read-only
 * properties that System.Text.Json serializes under the keys "type" and "message".
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands;

/// <summary>
/// Each value equals its constant's name. Because these are compile-time constants, other
/// assemblies embed the literal and must be recompiled if a value changes.
/// </summary>
public static class GridCommandTypes
{
    public const string GridSort = "GridSort";
    public const string GridFilter = "GridFilter";
    public const string GridGroup = "GridGroup";
    public const string GridHighlight = "GridHighlight";
    public const string GridSelect = "GridSelect";
    public const string GridClearFilter = "GridClearFilter";
    public const string GridClearSort = "GridClearSort";
    public const string GridClearGroup = "GridClearGroup";
    public const string GridClearHighlight = "GridClearHighlight";
    public const string GridClearSelect = "GridClearSelect";
    public const string GridPage = "GridPage";
    public const string GridPageSize = "GridPageSize";
    public const string GridColumnReorder = "GridColumnReorder";
    public const string GridColumnResize = "GridColumnResize";
    public const string GridColumnLock = "GridColumnLock";
    public const string GridColumnUnlock = "GridColumnUnlock";
    public const string GridColumnShow = "GridColumnShow";
    public const string GridColumnHide = "GridColumnHide";
    public const string GridExportExcel = "GridExportExcel";
    public const string GridExportPDF = "GridExportPDF";
    public const string GridExportCSV = "GridExportCSV";
}

public interface ICommand
{
    /// <summary>
    /// JSON uses the key "type" rather than the property name, so readers of the payload must look
    /// for "type".
    /// </summary>
    [JsonPropertyName("type")]
    string CommandType { get; }

    [JsonPropertyName("message")]
    string Message { get; }
}
