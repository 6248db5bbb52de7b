/*
 * Checks the grid descriptor types without any chat model involved. Filter, highlight, select,
 * sort and group descriptors must serialize into the exact JSON the grid reads. A Filter must turn
 * its string value into a typed value that depends on its operator and not on the current culture.
 * Each operator must map to a wire token and a readable phrase, and a composite select must keep
 * its filters and cells free of duplicates. Every expectation is a literal, so renaming a key, an
 * operator token or a parse rule breaks a comparison here.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using Xunit;

namespace Telerik.AI.SmartComponents.Extensions.Tests;

public class DescriptorTests
{
    /// <summary>
    /// Renders the dictionary that Serialize returns with default serializer settings, so the
    /// expected strings show the keys exactly as each descriptor writes them.
    /// </summary>
    private static string Serialized(IDictionary<string, object> json) => JsonSerializer.Serialize(json);

    [Fact]
    public void Serialize_WritesTheDescriptorsAsTheGridReadsThem()
    {
        // The outer group is left at its default logic, which serializes as "and". The nested
        // group sets Or explicitly, and its "18" under LessThan comes out as the number 18, not as
        // a string.
        var filter = new CompositeFilter
        {
            Filters =
            {
                new Filter("Name", FilterOperator.StartsWith, "Jo"),
                new CompositeFilter { LogicalOperator = FilterCompositionLogicalOperator.Or, Filters = { new Filter("Age", FilterOperator.LessThan, "18") } },
            },
        };
        // Calling AddOrUpdateCell with only a field name marks that cell true, which the expected
        // output shows as "cells":{"Name":true}.
        var highlight = new CompositeHighlight(FilterCompositionLogicalOperator.Or, [new Filter("Age", FilterOperator.EqualTo, "true")]);
        highlight.AddOrUpdateCell("Name");
        // The outer select has no cells of its own but still writes "cells":{}, so an empty cell
        // map is emitted rather than left out.
        var select = new CompositeSelect(FilterCompositionLogicalOperator.And, [highlight]);

        Assert.Equal(
            """{"logic":"and","filters":[{"field":"Name","operator":"startswith","value":"Jo"},{"logic":"or","filters":[{"field":"Age","operator":"lt","value":18}]}]}""",
            Serialized(filter.Serialize(new Dictionary<string, object>())));
        Assert.Equal(
            """{"logic":"and","cells":{},"filters":[{"logic":"or","cells":{"Name":true},"filters":[{"field":"Age","operator":"eq","value":true}]}]}""",
            Serialized(select.Serialize(new Dictionary<string, object>())));
        // Sort and Group share the field/dir shape, and the direction string passes through
        // unchanged.
        Assert.Equal("""{"field":"Name","dir":"asc"}""", Serialized(new Sort("Name", "asc").Serialize(new Dictionary<string, object>())));
        Assert.Equal("""{"field":"City","dir":"desc"}""", Serialized(new Group("City", "desc").Serialize(new Dictionary<string, object>())));
    }

    /// <summary>
    /// EqualTo and NotEqualTo read "true" as a bool, "30" as a number and a date as an ISO 8601
    /// string with seven fractional digits. GreaterThanOrEqual and LessThanOrEqual read numbers and
    /// dates, but GreaterThan leaves "true" as text. IsNotEmpty drops its value to "", and Contains
    /// keeps "30" as a string.
    /// </summary>
    [Theory]
    [InlineData(FilterOperator.EqualTo, "true", true)]
    [InlineData(FilterOperator.NotEqualTo, "30", 30.0)]
    [InlineData(FilterOperator.EqualTo, "2024-01-15", "2024-01-15T00:00:00.0000000")]
    [InlineData(FilterOperator.EqualTo, "Active", "Active")]
    [InlineData(FilterOperator.GreaterThanOrEqual, "12.5", 12.5)]
    [InlineData(FilterOperator.LessThanOrEqual, "2024-01-15", "2024-01-15T00:00:00.0000000")]
    [InlineData(FilterOperator.GreaterThan, "true", "true")]
    [InlineData(FilterOperator.IsNotEmpty, "anything", "")]
    [InlineData(FilterOperator.Contains, "30", "30")]
    public void Filter_ParsesTheValueByOperator(FilterOperator filterOperator, string value, object expected)
    {
        // Equal on object uses Equals, so the parsed number must be a double: 30.0 matches, while
        // a boxed int 30 would not.
        Assert.Equal(expected, new Filter("Field", filterOperator, value).Value);
    }

    [Fact]
    public void Filter_ParsesNumbersAlikeInEveryCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        // The German culture uses a comma as its decimal separator, so "2.25" only parses as 2.25
        // if number parsing ignores the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(2.25, new Filter("Price", FilterOperator.EqualTo, "2.25").Value);
            Assert.Equal(1.5, new Filter("Price", FilterOperator.GreaterThan, "1.5").Value);
        }
        finally
        {
            // The previous culture is restored so that other tests on this thread are not
            // affected.
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// ToExpectedString gives the short wire token. ToReadableString gives the phrase used in
    /// command messages, and for DoesNotEndWith that phrase is simply its wire token.
    /// </summary>
    [Theory]
    [InlineData(FilterOperator.GreaterThanOrEqual, "gte", "greater than or equal to")]
    [InlineData(FilterOperator.StartsWith, "startswith", "that starts with")]
    [InlineData(FilterOperator.DoesNotEndWith, "doesnotendwith", "doesnotendwith")]
    public void FilterOperator_HasExpectedAndReadableStrings(FilterOperator filterOperator, string expected, string readable)
    {
        Assert.Equal((expected, readable), (filterOperator.ToExpectedString(), filterOperator.ToReadableString()));
    }

    [Fact]
    public void CompositeSelectBase_KeepsFiltersAndCellsUnique()
    {
        var first = new Filter("Age", FilterOperator.EqualTo, "1");
        var select = new CompositeSelect();

        // Adding the same filter twice leaves a single entry.
        select.AddFilter(first);
        select.AddFilter(first);
        // Index 1 is past the only filter, and the call changes nothing rather than throwing, as
        // the assertions below show.
        select.UpdateFilter(1, new Filter("Name", FilterOperator.EqualTo, "x"));
        // A cell added with false still counts as present, because ContainsCell checks the key and
        // not its value.
        select.AddOrUpdateCell("Name", false);

        Assert.Same(first, Assert.Single(select.Filters));
        // ContainsFilter matches on field, operator and value, not on reference: a fresh filter
        // equal to the first one is found, but one with value "2" is not.
        Assert.True(select.ContainsFilter(new Filter("Age", FilterOperator.EqualTo, "1")));
        Assert.False(select.ContainsFilter(new Filter("Age", FilterOperator.EqualTo, "2")));
        Assert.True(select.ContainsCell("Name"));
        Assert.False(select.ContainsCell("Age"));

        // At a valid index UpdateFilter replaces the entry, so the original filter is no longer
        // found.
        select.UpdateFilter(0, new Filter("Name", FilterOperator.EqualTo, "x"));
        Assert.False(select.ContainsFilter(first));
    }
}
