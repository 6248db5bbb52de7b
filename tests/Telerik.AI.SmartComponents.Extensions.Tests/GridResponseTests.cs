/*
 * Feeds ExtractGridResponse with replies built by ModelReplies.ToolCalls, which carry tool calls
 * with JsonElement arguments the way a real client delivers them. The tests check the commands,
 * messages and typed values that come back. They cover every grid tool in one pass,
 * caller-supplied message templates, and JSON round-tripping of GridAIResponse through its command
 * and filter converters. They also cover merging of repeated filter, highlight and select calls,
 * fallbacks for missing fields and unknown operators, clamping of paging and column values, and a
 * reply with no tool calls. Argument names in the literal JSON have to match the names the tool
 * schemas offer.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.AI;
using Telerik.AI.SmartComponents.Extensions.Commands;
using Telerik.AI.SmartComponents.Extensions.Commands.Grid;
using Xunit;

namespace Telerik.AI.SmartComponents.Extensions.Tests;

public class GridResponseTests
{
    /// <summary>
    /// Web defaults give camelCase property names, which produce the "commands", "type", "filter"
    /// and "logic" keys the round-trip test reads.
    /// </summary>
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Makes one call per grid tool. The extracted commands keep this order, and the index-based
    /// assertions in the first test rely on it. Two details are deliberate: "lockPosition" is
    /// lower-case as the tool schema names it, and the select call passes an empty Cell.
    /// </summary>
    private static ChatResponse EveryToolCall() => ModelReplies.ToolCalls(
        ("GetSort", """{"Field": "Name", "Direction": "asc"}"""),
        ("GetFilter", """{"Field": "Age", "LogicalOperator": "and", "FilterOperator": "greaterthan", "Value": "30"}"""),
        ("GetGroup", """{"Field": "Status", "Direction": "desc"}"""),
        ("GetHighlightDescriptor", """{"Field": "Age", "LogicalOperator": "or", "FilterOperator": "lessthan", "Value": "20", "Cell": "Name"}"""),
        ("GetSelectDescriptor", """{"Field": "Status", "LogicalOperator": "and", "FilterOperator": "equalto", "Value": "Active", "Cell": ""}"""),
        ("GetPage", """{"PageNumber": 3}"""),
        ("GetPageSize", """{"Size": 25}"""),
        ("GetRepositionColumn", """{"Id": "c1", "Position": 2, "Header": "Name"}"""),
        ("GetResizeColumn", """{"Id": "c2", "Width": "120px", "Header": "Age"}"""),
        ("GetLockColumn", """{"Id": "c1", "Header": "Name", "lockPosition": "start"}"""),
        ("GetUnlockColumn", """{"Id": "c2", "Header": "Age"}"""),
        ("GetShowColumn", """{"Id": "c3", "Header": "City"}"""),
        ("GetHideColumn", """{"Id": "c4", "Header": "Zip"}"""),
        ("GetExportExcel", """{"FileName": "report"}"""),
        ("GetExportPDF", "{}"),
        ("GetExportCSV", """{"FileName": "data"}"""),
        ("GetClearFilter", "{}"),
        ("GetClearSort", "{}"),
        ("GetClearGroup", "{}"),
        ("GetClearHighlightDescriptor", "{}"),
        ("GetClearSelectDescriptor", "{}"));

    /// <summary>
    /// Inherits every default template and hides two of them with new. Listing IMessageTemplates
    /// again re-implements the interface, so reads through it reach these two members and fall back
    /// to the inherited ones for all others.
    /// </summary>
    private sealed class CallerTemplates : MessageTemplates, IMessageTemplates
    {
        /// <summary>
        /// The placeholders receive the field and the direction word, which gives "Name descending"
        /// for a "desc" call below.
        /// </summary>
        public new string SortingApplied => "{0} {1}";
        public new string FilteringCleared => "Filters gone.";
    }

    [Fact]
    public void ExtractGridResponse_TurnsEachToolCallIntoItsCommand()
    {
        var response = EveryToolCall().ExtractGridResponse();

        // Each tool call becomes exactly one command, and the command type names follow the call
        // order one to one.
        Assert.Equal(
            ["GridSort", "GridFilter", "GridGroup", "GridHighlight", "GridSelect", "GridPage", "GridPageSize", "GridColumnReorder",
             "GridColumnResize", "GridColumnLock", "GridColumnUnlock", "GridColumnShow", "GridColumnHide", "GridExportExcel",
             "GridExportPDF", "GridExportCSV", "GridClearFilter", "GridClearSort", "GridClearGroup", "GridClearHighlight", "GridClearSelect"],
            response.Commands.Select(c => c.CommandType));
        // Default templates fill in the arguments. The filter message uses the readable operator
        // phrase "greater than" with the raw value 30, and the reorder message keeps the 1-based
        // position 2.
        Assert.Equal(
            ["Sorted by the field 'Name' in ascending order.", "Filtered by the field 'Age' with the value greater than 30",
             "Grouped by the field 'Status' in descending order.", "'Name' is highlighted if its field 'Age' is less than 20",
             "Row is selected if its field 'Status' is equal to Active", "Changed to page 3.", "Changed page size to 25 items per page.",
             "Column 'Name' moved to position 2.", "Column 'Age' resized to 120px width.", "Column 'Name' locked.", "Column 'Age' unlocked.",
             "Column 'City' is now visible.", "Column 'Zip' is now hidden.", "Grid data exported to Excel format.",
             "Grid data exported to PDF format.", "Grid data exported to CSV format.", "Filtering cleared.", "Sorting cleared.",
             "Grouping cleared.", "Highlighting cleared.", "Selection cleared."],
            response.Commands.Select(c => c.Message));

        var sort = Assert.IsType<GridSortCommand>(response.Commands[0]).Sort;
        Assert.Equal(("Name", "asc"), (sort.Field, sort.Dir));
        // A single GetFilter call yields a composite holding one Filter. Its operator name
        // "greaterthan" becomes the token "gt", and the value "30" becomes the double 30.0.
        var filter = Assert.IsType<Filter>(Assert.IsType<GridFilterCommand>(response.Commands[1]).Filter.Filters.Single());
        Assert.Equal(("Age", "gt", (object)30.0), (filter.Field, filter.Operator, filter.Value));
        var highlight = Assert.IsType<GridHighlightCommand>(response.Commands[3]).Highlight;
        Assert.Equal(FilterCompositionLogicalOperator.Or, highlight.LogicalOperator);
        Assert.True(highlight.ContainsCell("Name"));
        // An empty Cell argument adds no cell to the selection.
        Assert.Empty(Assert.IsType<GridSelectCommand>(response.Commands[4]).Select.Cells);
        Assert.Equal(3, Assert.IsType<GridPageCommand>(response.Commands[5]).Page);
        Assert.Equal(25, Assert.IsType<GridPageSizeCommand>(response.Commands[6]).PageSize);
        var reorder = Assert.IsType<GridColumnReorderCommand>(response.Commands[7]);
        // The call's Position 2 is 1-based, as its message shows, and the command stores it
        // zero-based as 1.
        Assert.Equal(("c1", 1), (reorder.Id, reorder.Position));
        Assert.Equal("120px", Assert.IsType<GridColumnResizeCommand>(response.Commands[8]).Size);
        Assert.Equal("start", Assert.IsType<GridColumnLockCommand>(response.Commands[9]).LockPosition);
        Assert.Equal("c4", Assert.IsType<GridColumnHideCommand>(response.Commands[12]).Id);
        Assert.Equal("report", Assert.IsType<GridExportExcelCommand>(response.Commands[13]).FileName);
        // GetExportPDF was called without a FileName, so the command falls back to
        // "exported_data".
        Assert.Equal("exported_data", Assert.IsType<GridExportPDFCommand>(response.Commands[14]).FileName);
    }

    [Fact]
    public void ExtractGridResponse_WithCallerTemplates_UsesThem()
    {
        var response = ModelReplies.ToolCalls(
            ("GetSort", """{"Field": "Name", "Direction": "desc"}"""), ("GetClearFilter", "{}"))
            .ExtractGridResponse(new CallerTemplates());

        Assert.Equal(["Name descending", "Filters gone."], response.Commands.Select(c => c.Message));
    }

    [Fact]
    public void GridAIResponse_WritesTypedCommandsAndReadsThemBack()
    {
        var response = EveryToolCall().ExtractGridResponse();

        var json = JsonSerializer.Serialize(response, Web);
        // Every command is written with a "type" discriminator, and its nested descriptor is
        // written as an object with its own "logic".
        var commands = JsonNode.Parse(json)!["commands"]!.AsArray();
        Assert.Equal("GridSort", (string?)commands[0]!["type"]);
        Assert.Equal("and", (string?)commands[1]!["filter"]!["logic"]);
        Assert.Equal("or", (string?)commands[3]!["highlight"]!["logic"]);

        // Reading the JSON back must give the same concrete command types in order. Writing it
        // again must reproduce the JSON exactly, so writer and reader agree on every command type.
        var read = JsonSerializer.Deserialize<GridAIResponse>(json, Web)!;
        Assert.Equal(response.Commands.Select(c => c.GetType()), read.Commands.Select(c => c.GetType()));
        Assert.Equal(json, JsonSerializer.Serialize(read, Web));
    }

    [Fact]
    public void GridAIResponseFilterConverter_ReadsNestedGroups()
    {
        // The converter decides per item: an entry with logic and filters becomes a nested
        // CompositeFilter, and an entry with a field becomes a Filter.
        var options = new JsonSerializerOptions { Converters = { new GridAIResponseFilterConverter() } };

        var filter = JsonSerializer.Deserialize<CompositeFilter>(
            """{"logic": "and", "filters": [{"field": "City", "operator": "equalto", "value": "Berlin"}, {"logic": "or", "filters": [{"field": "Age", "operator": "lt", "value": 18}, {"field": "Age", "operator": "gt", "value": 65}]}]}""",
            options)!;

        Assert.Equal("Berlin", Assert.IsType<Filter>(filter.Filters[0]).Value);
        var nested = Assert.IsType<CompositeFilter>(filter.Filters[1]);
        Assert.Equal(FilterCompositionLogicalOperator.Or, nested.LogicalOperator);
        Assert.Equal([18, 65], nested.Filters.Cast<Filter>().Select(f => f.Value));
    }

    /// <summary>
    /// An item with no "type" property, or with an unregistered type, makes the whole
    /// deserialization fail with a JsonException whose message is one of these exact strings.
    /// </summary>
    [Theory]
    [InlineData("""[{"message": "no type"}]""", "Missing 'type' property in Command JSON")]
    [InlineData("""[{"type": "GridZoom", "message": "zoom"}]""", "Unknown command type: GridZoom")]
    public void CommandListConverter_RefusesAnItemWithoutAKnownType(string commands, string error)
    {
        var exception = Assert.Throws<JsonException>(
            () => JsonSerializer.Deserialize<GridAIResponse>($$"""{"commands": {{commands}}, "message": ""}"""));

        Assert.Equal(error, exception.Message);
    }

    [Fact]
    public void ExtractGridResponse_WithoutToolCalls_SaysNoChanges()
    {
        // A plain text reply carries no function calls, so the result has no commands and uses the
        // NoChanges template as its message.
        var response = new ChatResponse(new ChatMessage(ChatRole.Assistant, "Hello!")).ExtractGridResponse();

        Assert.Empty(response.Commands);
        Assert.Equal(new MessageTemplates().NoChanges, response.Message);
    }

    /// <summary>
    /// Repeated GetFilter, GetHighlightDescriptor and GetSelectDescriptor calls each fold into one
    /// command, giving three commands from six calls.
    /// </summary>
    [Fact]
    public void ExtractGridResponse_MergesRepeatedFilterHighlightAndSelectCalls()
    {
        var response = ModelReplies.ToolCalls(
            ("GetFilter", """{"Field": "Age", "LogicalOperator": "and", "FilterOperator": "gt", "Value": "30"}"""),
            ("GetHighlightDescriptor", """{"Field": "Age", "FilterOperator": "equalto", "Value": "1", "Cell": "Name"}"""),
            ("GetSelectDescriptor", """{"Field": "Age", "FilterOperator": "equalto", "Value": "1", "Cell": "Name"}"""),
            ("GetFilter", """{"Field": "Name", "LogicalOperator": "or", "FilterOperator": "startswith", "Value": "J"}"""),
            ("GetHighlightDescriptor", """{"Field": "Age", "FilterOperator": "equalto", "Value": "2", "Cell": "City"}"""),
            ("GetSelectDescriptor", """{"Field": "Age", "FilterOperator": "equalto", "Value": "2", "Cell": "City"}"""))
            .ExtractGridResponse();

        Assert.Equal(3, response.Commands.Count);
        var filter = Assert.IsType<GridFilterCommand>(response.Commands[0]);
        // Filters accumulate in call order, and the group's logic follows the last call ("or").
        // The message comes from the first call, where "gt" is read as contains, the same fallback
        // an unknown operator gets.
        Assert.Equal(["Age", "Name"], filter.Filter.Filters.Cast<Filter>().Select(f => f.Field));
        Assert.Equal(FilterCompositionLogicalOperator.Or, filter.Filter.LogicalOperator);
        Assert.Equal("Filtered by the field 'Age' with the value that contains 30", filter.Message);
        var highlight = Assert.IsType<GridHighlightCommand>(response.Commands[1]).Highlight;
        // The highlight values "1" and "2" become 1.0 and 2.0, and the cells from both calls
        // accumulate in order.
        Assert.Equal([1.0, 2.0], highlight.Filters.Cast<Filter>().Select(f => f.Value));
        Assert.Equal(["Name", "City"], highlight.Cells.Keys);
        var select = Assert.IsType<GridSelectCommand>(response.Commands[2]).Select;
        Assert.Equal(2, select.Filters.Count);
        Assert.Equal(["Name", "City"], select.Cells.Keys);
    }

    [Theory]
    [InlineData("GetSort", "Missing required 'field' argument for sorting.")]
    [InlineData("GetGroup", "Missing required 'field' argument for grouping.")]
    [InlineData("GetFilter", "Missing required 'field' argument for the filtering.")]
    [InlineData("GetHighlightDescriptor", "Missing required 'field' argument for the highlighting;")]
    [InlineData("GetSelectDescriptor", "Missing required 'field' argument for the selection.")]
    public void ExtractGridResponse_CallWithoutField_GivesItsMissingFieldMessage(string tool, string message)
    {
        // Direction and Value are given but Field is not. Each tool still yields one command,
        // whose message is that tool's own missing-field text, punctuation included.
        var response = ModelReplies.ToolCalls((tool, """{"Direction": "asc", "Value": "1"}""")).ExtractGridResponse();

        Assert.Equal(message, Assert.Single(response.Commands).Message);
    }

    [Fact]
    public void ExtractGridResponse_UnparsedOperatorsFallBack()
    {
        // Unknown logic "xor" falls back to And. An unknown operator falls back to contains for
        // GetFilter and to startswith for GetHighlightDescriptor. GetSelectDescriptor has no
        // operator at all and falls back to contains.
        var response = ModelReplies.ToolCalls(
            ("GetFilter", """{"Field": "Name", "LogicalOperator": "xor", "FilterOperator": "like", "Value": "J"}"""),
            ("GetHighlightDescriptor", """{"Field": "Name", "LogicalOperator": "or", "FilterOperator": "like", "Value": "J"}"""),
            ("GetSelectDescriptor", """{"Field": "Name", "Value": "J"}"""))
            .ExtractGridResponse();

        var filter = Assert.IsType<GridFilterCommand>(response.Commands[0]).Filter;
        Assert.Equal(FilterCompositionLogicalOperator.And, filter.LogicalOperator);
        Assert.Equal("contains", Assert.IsType<Filter>(filter.Filters.Single()).Operator);
        Assert.Equal("startswith", Assert.IsType<Filter>(Assert.IsType<GridHighlightCommand>(response.Commands[1]).Highlight.Filters.Single()).Operator);
        Assert.Equal("contains", Assert.IsType<Filter>(Assert.IsType<GridSelectCommand>(response.Commands[2]).Select.Filters.Single()).Operator);
    }

    [Fact]
    public void ExtractGridResponse_KeepsPagingAndColumnsInRange()
    {
        // Trace of the clamping: page 0 becomes 1. A non-numeric size gives the default 10, and -5
        // becomes 1. Position 0 is treated as position 1 and stored zero-based as 0. A blank Width
        // becomes "auto", and an empty Header makes the message name the column by its Id.
        var response = ModelReplies.ToolCalls(
            ("GetPage", """{"PageNumber": 0}"""),
            ("GetPageSize", """{"Size": "many"}"""),
            ("GetPageSize", """{"Size": -5}"""),
            ("GetRepositionColumn", """{"Id": "c1", "Position": 0}"""),
            ("GetResizeColumn", """{"Id": "c2", "Width": " ", "Header": ""}"""))
            .ExtractGridResponse();

        Assert.Equal(1, Assert.IsType<GridPageCommand>(response.Commands[0]).Page);
        Assert.Equal(10, Assert.IsType<GridPageSizeCommand>(response.Commands[1]).PageSize);
        Assert.Equal(1, Assert.IsType<GridPageSizeCommand>(response.Commands[2]).PageSize);
        Assert.Equal(0, Assert.IsType<GridColumnReorderCommand>(response.Commands[3]).Position);
        Assert.Equal("Column 'c1' moved to position 1.", response.Commands[3].Message);
        Assert.Equal("auto", Assert.IsType<GridColumnResizeCommand>(response.Commands[4]).Size);
        Assert.Equal("Column 'c2' resized to auto width.", response.Commands[4].Message);
    }
}
