/*
 * Checks the request side of the grid integration. AddGridChatTools must register one AIFunction
 * per grid tool, with descriptions built from the column list and argument schemas whose property
 * names match what ExtractGridResponse reads. A GridAIRequest must deserialize from camelCase JSON
 * and convert into a ChatMessage. The shared column list has a column with allowed values and a
 * group column with two children, so the value-list and nested-position parts of the descriptions
 * are exercised.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.AI;
using Xunit;

namespace Telerik.AI.SmartComponents.Extensions.Tests;

public class GridToolsAndRequestTests
{
    /// <summary>
    /// Status has no Header and g1 has no Field. The group's children c3 and c4 sit at positions 1
    /// and 2 under it, and they are the third column's children in the descriptions.
    /// </summary>
    private static readonly List<GridAIColumn> Columns =
    [
        new() { Id = "c1", Field = "Name", Header = "Name", Type = "string" },
        new() { Id = "c2", Field = "Status", Type = "string", Values = ["Active", "Closed"] },
        new()
        {
            Id = "g1", Type = "group",
            Columns = [new() { Id = "c3", Field = "City", Type = "string" }, new() { Id = "c4", Field = "Zip", Type = "string" }]
        },
    ];

    [Fact]
    public void AddGridChatTools_AddsTheToolsExtractGridResponseReads_DescribingTheColumns()
    {
        var options = new ChatOptions();
        options.AddGridChatTools(Columns);
        // ToDictionary throws on a repeated key, so building it also proves that the tool names
        // are distinct.
        var tools = options.Tools!.Cast<AIFunction>().ToDictionary(tool => tool.Name);

        Assert.Equal(
            ["GetFilter", "GetSort", "GetGroup", "GetHighlightDescriptor", "GetSelectDescriptor", "GetPage", "GetPageSize",
             "GetRepositionColumn", "GetResizeColumn", "GetLockColumn", "GetUnlockColumn", "GetShowColumn", "GetHideColumn",
             "GetExportExcel", "GetExportPDF", "GetExportCSV", "GetClearFilter", "GetClearSort", "GetClearGroup",
             "GetClearHighlightDescriptor", "GetClearSelectDescriptor"],
            tools.Keys);
        // Field names are listed comma-separated in column order.
        Assert.Contains("Allowed values for the Field parameter: Name, Status", tools["GetFilter"].Description);
        // A column's Values become an allowed-values sentence for that field.
        Assert.Contains("Allowed values for field 'Status': Active, Closed.", tools["GetHighlightDescriptor"].Description);
        Assert.Contains("ID='g1', Type='group' (Group); ID='c3', Field='City'", tools["GetLockColumn"].Description);
        // Children are numbered parent.child, so 3.2 is the second child of the third column.
        // Positions are 1-based within the parent, the valid range runs from 1 to the child count,
        // and the siblings list leaves out the column itself.
        Assert.Contains("Child Column 3.2: ID='c4', Field='Zip', Type='string', Current Position=2 (Parent: 3, Valid positions: 1-2), Siblings: [pos 1: City]",
            tools["GetRepositionColumn"].Description);
    }

    [Theory]
    [InlineData("GetFilter", "Field,LogicalOperator,FilterOperator,Value")]
    [InlineData("GetSelectDescriptor", "Field,LogicalOperator,FilterOperator,Value,Cell")]
    [InlineData("GetPage", "PageNumber")]
    [InlineData("GetPageSize", "Size")]
    [InlineData("GetRepositionColumn", "Id,Position,Header")]
    [InlineData("GetLockColumn", "Id,Header,lockPosition")]
    [InlineData("GetExportCSV", "FileName")]
    public void GridTools_OfferTheArgumentNamesThatExtractGridResponseReads(string tool, string arguments)
    {
        var options = new ChatOptions();
        options.AddGridChatTools(Columns);
        var schema = options.Tools!.Cast<AIFunction>().Single(t => t.Name == tool).JsonSchema;

        // The names are compared as a sequence, so both their order and their exact casing must
        // match, for example "lockPosition".
        Assert.Equal(arguments.Split(','), schema.GetProperty("properties").EnumerateObject().Select(p => p.Name));
    }

    /// <summary>
    /// The role text is lower-cased into a ChatRole, and a name that is not a built-in role, such
    /// as "Critic", still passes through.
    /// </summary>
    [Theory]
    [InlineData("Assistant", "assistant")]
    [InlineData("Critic", "critic")]
    public void ToChatMessage_KeepsTheRoleAndTheTextContents(string role, string expectedRole)
    {
        var request = JsonSerializer.Deserialize<GridAIRequest>($$"""
            {"role": "{{role}}", "columns": [{"id": "c1", "field": "Name"}],
             "contents": [{"$type": "text", "text": "Sort by name"}, {"$type": "image", "text": "ignored"}, {"$type": "text", "text": " please"}]}
            """)!;

        var message = request.ToChatMessage();

        Assert.Equal(new ChatRole(expectedRole), message.Role);
        // Only "$type": "text" parts become TextContent. The image part is dropped, and the two
        // text parts stay separate and untrimmed, so " please" keeps its leading space.
        Assert.Equal(["Sort by name", " please"], message.Contents.Cast<TextContent>().Select(c => c.Text));
        Assert.Equal("Name", request.Columns.Single().Field);
    }
}
