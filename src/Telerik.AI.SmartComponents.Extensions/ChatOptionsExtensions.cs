/*
 * Builds the tool set that lets a chat model drive a data grid through Microsoft.Extensions.AI.
 * Each factory method returns an AIFunction whose name, description and parameter schema tell the
 * model which grid operation it may request, while the wrapped lambda does nothing when invoked.
 * For field-based tools, the description text is assembled at build time from the supplied
 * GridAIColumn list. The filter, highlight and select tools also embed value hints from
 * ValuesDescriptions, the FilterOperator enum names and the current UTC time. AddGridChatTools
 * creates every tool for one column list and appends them to a ChatOptions instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Extensions.AI;

namespace Telerik.AI.SmartComponents.Extensions;

/// <summary>
/// Stateless holder of tool factories. Each call builds a new AIFunction from its arguments, so
/// nothing is cached or shared between calls or between ChatOptions instances.
/// </summary>
public static class ChatOptionsExtensions
{
    /// <summary>
    /// The lambda takes no parameters, so the tool's schema has no arguments. The model requests
    /// this operation only by choosing the tool name "GetClearSort".
    /// </summary>
    public static AIFunction GetClearSort()
    {
        return AIFunctionFactory.Create(() => { }, "GetClearSort", "Clears all sorting from the grid.");
    }

    /// <summary>
    /// Same shape as GetClearSort. The model picks it purely by the name "GetClearGroup" and its
    /// one-line description.
    /// </summary>
    public static AIFunction GetClearGroup()
    {
        return AIFunctionFactory.Create(() => { }, "GetClearGroup", "Clears all grouping from the grid.");
    }

    /// <summary>
    /// Same shape as GetClearSort. The schema has no arguments, so a call to "GetClearFilter"
    /// carries only the tool name.
    /// </summary>
    public static AIFunction GetClearFilter()
    {
        return AIFunctionFactory.Create(() => { }, "GetClearFilter", "Clears all filters from the grid.");
    }

    /// <summary>
    /// The description pairs a one-line trigger with the list of column Field values the model may
    /// put in Field. For columns with Field "Name" and "Age", the second part reads "Allowed values
    /// for the Field parameter: Name, Age. ".
    /// </summary>
    public static AIFunction GetSort(List<GridAIColumn> columns)
    {
        // The second string already ends in a space, so the joined prompt ends with a trailing
        // space. With an empty column list, the list part is empty and reads "Allowed values for
        // the Field parameter: . ". A null list throws in Select.
        var prompt = string.Join(
            " ",
            "If the user's request is about sorting.",
            "Allowed values for the Field parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + ". "
        );

        // The lambda's parameter names become the argument keys in the tool schema, and the
        // Description attributes become their per-argument hints. Direction is described as 'asc'
        // or 'desc', but no value is checked here.
        return AIFunctionFactory.Create(
            ([Description("The name of the field to sort by.")] string Field,
             [Description("The direction of sorting. Can be either 'asc' for ascending or 'desc' for descending.")] string Direction) => { },
            "GetSort",
            prompt
        );
    }

    /// <summary>
    /// Built the same way as GetSort, with the same Field list and a Direction argument. The tool
    /// name "GetGroup" and the word "grouping" are what steer the model to this tool.
    /// </summary>
    public static AIFunction GetGroup(List<GridAIColumn> columns)
    {
        var prompt = string.Join(
            " ",
            "If the user's request is about grouping.",
            "Allowed values for the Field parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + ". "
        );

        return AIFunctionFactory.Create(
            ([Description("The name of the field to group by.")] string Field,
             [Description("The direction of grouping. Can be either 'asc' for ascending or 'desc' for descending.")] string Direction) => { },
            "GetGroup",
            prompt
        );
    }

    /// <summary>
    /// The filter tool's description is the richest: trigger rules, the current UTC time, and the
    /// allowed fields, logical operators, filter operators and per-field values. All of it is fixed
    /// at the moment this method runs.
    /// </summary>
    public static AIFunction GetFilter(List<GridAIColumn> columns)
    {
        // The template "Allowed values for field '{0}': {1}." and the case-sensitivity sentences
        // are handed to ValuesDescriptions. GetSelectDescriptor and GetHighlightDescriptor pass
        // the same five strings, so wording changes must be made in all three places.
        string valuesDescription = ValuesDescriptions.GetValuesDescription
        (
            columns,
            "The value that determines which items to filter and highlight. For example, 'John', 30, etc.",
            "Allowed values for field '{0}': {1}.",
            "The values for this field are case-sensitive. You must enter them exactly as shown in the list of allowed values, including all capital and lowercase letters.",
            "For example, if the allowed value is Active, entering active or ACTIVE will not be accepted."
        );

        // Enum.GetNames returns the FilterOperator member names in declaration order. An enum with
        // members A and B yields "A, B.", so adding or renaming a member changes what the model is
        // told it may send.
        var filterOperators = string.Join(", ", Enum.GetNames(typeof(FilterOperator))) + ".";

        // The "o" round-trip format gives an ISO 8601 timestamp with a trailing Z for UTC. It lets
        // the model resolve relative dates in requests. The value is captured once, when the tool
        // is built, so a tool kept and reused reports the time it was created.
        var currentDateTime = DateTime.UtcNow.ToString("o");

        // The parts are joined with single spaces in this order: trigger text with the time,
        // fields, logical operators, filter operators, then the value description. The first
        // string's embedded line breaks and indentation stay in the text sent to the model.
        var prompt = string.Join(
            " ",
            $"Get the filter descriptor for the given field, operator and value.\r\n            If the user's request is about filtering, this tool will be called.\r\n            Do not call this tool if highlight, mark or emphasize is mentioned in the prompt.\r\n            Current date and time is {currentDateTime}.",
            "Allowed values for the Field parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + ".",
            "Allowed values for the LogicalOperator parameter: and, or.",
            "Allowed values for the FilterOperator parameter: " + filterOperators,
            "Value parameter: " + valuesDescription
        );

        // The model returns four string arguments. The Value hint on the parameter repeats the
        // generic text, while the field-specific allowed values reach the model only through the
        // tool description built above.
        return AIFunctionFactory.Create(
            ([Description("The field to filter by. For example, 'name', 'age', etc.")] string Field,
             [Description("The logical operator to use for combining multiple filters. For example, 'and', 'or'.\r\n            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here’s how you might approach it:\r\n            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.\r\n            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').\r\n            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).")] string LogicalOperator,
             [Description("The operator to use for filtering. For example, 'equalto', 'contains', 'startswith', etc.")] string FilterOperator,
             [Description("The value that determines which items to filter and highlight. For example, 'John', 30, etc.")] string Value) => { },
            "GetFilter",
            prompt
        );
    }

    /// <summary>
    /// Parameterless like the other clear tools. The name "GetClearHighlightDescriptor" is the only
    /// signal a call carries.
    /// </summary>
    public static AIFunction GetClearHighlightDescriptor()
    {
        return AIFunctionFactory.Create(() => { }, "GetClearHighlightDescriptor", "Clears all highlights from the grid.");
    }

    /// <summary>
    /// Parameterless like the other clear tools. A call to "GetClearSelectDescriptor" carries no
    /// arguments.
    /// </summary>
    public static AIFunction GetClearSelectDescriptor()
    {
        return AIFunctionFactory.Create(() => { }, "GetClearSelectDescriptor", "Clears all selection from the grid.");
    }

    /// <summary>
    /// Mirrors GetFilter's prompt, adding a Cell argument that narrows selection to specific
    /// columns within the rows that match the condition.
    /// </summary>
    public static AIFunction GetSelectDescriptor(List<GridAIColumn> columns)
    {
        string valuesDescription = ValuesDescriptions.GetValuesDescription
        (
            columns,
        "The value that determines which items to filter and highlight. For example, 'John', 30, etc.",
        "Allowed values for field '{0}': {1}.",
        "The values for this field are case-sensitive. You must enter them exactly as shown in the list of allowed values, including all capital and lowercase letters.",
        "For example, if the allowed value is Active, entering active or ACTIVE will not be accepted."
        );

        var filterOperators = string.Join(", ", Enum.GetNames(typeof(FilterOperator))) + ".";

        var currentDateTime = DateTime.UtcNow.ToString("o");

        // The Cell list is built from the same Field values as the Field list, so both parameters
        // accept the same column names.
        var prompt = string.Join(
            " ",
            $"Get the select cells descriptor for the given field, operator and value.\r\n            If the user's request is about cell selection an \r\n            item, this tool will be called. Current date and time is {currentDateTime}.",
            "Allowed values for the Field parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + ".",
            "Allowed values for the LogicalOperator parameter: and, or.",
            "Allowed values for the FilterOperator parameter: " + filterOperators,
            "Value parameter: " + valuesDescription,
            "Allowed values for the Cell parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + "."
        );

        // Field is meant for a plain column choice, while FilterOperator, Value and
        // LogicalOperator describe the condition. Per the Cell hint, an empty Cell string means
        // whole-row selection rather than specific cells.
        return AIFunctionFactory.Create(
            ([Description("The field to select cells by. For example, 'name', 'age', etc. \r\n        Do not use this field if it is describing a cell or cells that should be selected based on a condition.")] string Field,
             [Description("The logical operator to use for combining multiple filters. For example, 'and', 'or'.\r\n            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here's how you might approach it:\r\n            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.\r\n            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').\r\n            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).")] string LogicalOperator,
             [Description("The operator to use for selection.\r\n            For example, 'equalto', 'contains', 'startswith', etc.")] string FilterOperator,
             [Description("The value that determines which items to select.\r\n            For example, 'John', 30, etc.")] string Value,
             [Description("The cell to select. This refers to the specific column or field in the grid\r\n            where selection should be applied. For example, 'name' refers to the Name column,\r\n            and 'age' refers to the Age column. Use the field name as defined in the grid's data model.\r\n            Selection will only be applied to the specified cell(s) in each row that match the criteria.\r\n            Example: 'Select firstname and age cells' or 'Mark salary, position and timeAtWork cells that...'\r\n            If 'row' is specified in the prompt keep the cell to empty string.")] string Cell) => { },
            "GetSelectDescriptor",
            prompt
        );
    }

    /// <summary>
    /// Identical in structure to GetSelectDescriptor, with highlight wording throughout.
    /// GetFilter's description tells the model not to pick the filter tool when highlighting,
    /// marking or emphasizing is mentioned, which routes those requests here.
    /// </summary>
    public static AIFunction GetHighlightDescriptor(List<GridAIColumn> columns)
    {
        string valuesDescription = ValuesDescriptions.GetValuesDescription
        (
            columns,
        "The value that determines which items to filter and highlight. For example, 'John', 30, etc.",
        "Allowed values for field '{0}': {1}.",
        "The values for this field are case-sensitive. You must enter them exactly as shown in the list of allowed values, including all capital and lowercase letters.",
        "For example, if the allowed value is Active, entering active or ACTIVE will not be accepted."
        );

        var filterOperators = string.Join(", ", Enum.GetNames(typeof(FilterOperator))) + ".";

        var currentDateTime = DateTime.UtcNow.ToString("o");

        // Same part order as the select prompt: trigger with time, fields, logical operators,
        // filter operators, values, then the Cell list built from the Field values.
        var prompt = string.Join(
            " ",
            $"Get the highlight descriptor for the given field, operator and value.\r\n            If the user's request is about highlighting (marking, emphasizing, or drawing attention to) an \r\n            item, this tool will be called. Current date and time is {currentDateTime}.",
            "Allowed values for the Field parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + ".",
            "Allowed values for the LogicalOperator parameter: and, or.",
            "Allowed values for the FilterOperator parameter: " + filterOperators,
            "Value parameter: " + valuesDescription,
            "Allowed values for the Cell parameter: " + string.Join(", ", columns.Select(c => c.Field).ToArray()) + "."
        );

        // The five arguments match GetSelectDescriptor's keys exactly. Only the tool name
        // "GetHighlightDescriptor" tells the two requests apart.
        return AIFunctionFactory.Create(
            ([Description("The field to highlight by. For example, 'name', 'age', etc. \r\n        Do not use this field if it is describing a cell or cells that should be highlighted based on a condition.")] string Field,
             [Description("The logical operator to use for combining multiple filters. For example, 'and', 'or'.\r\n            To detect if 'and' or 'or' are used in a sentence, you can search for these words as logical operators. Here's how you might approach it:\r\n            Normalize the sentence: Convert the sentence to lowercase to make the search case-insensitive.\r\n            Search for keywords: Look for the words 'and' or 'or' surrounded by spaces (to avoid matching words like 'sand' or 'order').\r\n            Interpret usage: If 'and' is found, it usually means all conditions must be true (logical AND). If 'or' is found, it means at least one condition must be true (logical OR).")] string LogicalOperator,
             [Description("The operator to use for highlighting (marking, emphasizing, or drawing attention to).\r\n            For example, 'equalto', 'contains', 'startswith', etc.")] string FilterOperator,
             [Description("The value that determines which items to highlight (marking, emphasizing, or drawing attention to).\r\n            For example, 'John', 30, etc.")] string Value,
             [Description("The cell to highlight (marking, emphasizing, or drawing attention to). This refers to the specific column or field in the grid\r\n            where highlighting should be applied. For example, 'name' refers to the Name column,\r\n            and 'age' refers to the Age column. Use the field name as defined in the grid's data model.\r\n            Highlighting will only be applied to the specified cell(s) in each row that match the criteria.\r\n            Example: 'Highlight firstname and age cells' or 'Mark salary, position and timeAtWork cells that...'\r\n            If 'row' is specified in the prompt keep the cell to empty string.")] string Cell) => { },
            "GetHighlightDescriptor",
            prompt
        );
    }

    /// <summary>
    /// The int parameter gives the schema a numeric argument, so the model is asked for a number
    /// rather than text. The description says 1-based, but no range is enforced here.
    /// </summary>
    public static AIFunction GetPage()
    {
        return AIFunctionFactory.Create(
            ([Description("The page number to navigate to (1-based).")] int PageNumber) => { },
            "GetPage",
            "Changes the current page of the grid to the specified page number."
        );
    }

    /// <summary>
    /// Size arrives as an int. Any bounds on page size are left to whatever consumes the tool call.
    /// </summary>
    public static AIFunction GetPageSize()
    {
        return AIFunctionFactory.Create(
            ([Description("The number of items to display per page.")] int Size) => { },
            "GetPageSize",
            "Changes the number of items displayed per page in the grid."
        );
    }

    /// <summary>
    /// Only this column tool uses ColumnInfoType.FullHierarchy. Its prompt asks the model to reason
    /// about positions within parent column groups, which the simple descriptions used by the other
    /// column tools would not show.
    /// </summary>
    public static AIFunction GetRepositionColumn(List<GridAIColumn> columns)
    {
        // The column descriptions are joined with "; " and closed with a period. Three columns
        // produce "a; b; c.", with each entry's text coming from ColumnHierarchyHelper.
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.FullHierarchy);
        var prompt = string.Join(
            " ",
            "Changes the position of a column in the grid to a new index.",
            "This is a collection of columns available in the grid:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'reposition Nth column of type X', identify the column by its position and type.",
            "For nested columns, ensure the position is valid within the parent column group.",
            "For 'between' requests (e.g., 'move column A between column B and column C'), calculate the target position based on the current order within the same parent group.",
            "VALIDATION: Always validate that the requested position is within the valid range (1 to N where N is the number of columns in the group). If invalid, respond with an error message explaining the valid range instead of generating a command.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        // Id is what identifies the target column, and the prompt asks the model to map field
        // names to Ids. Position is 1-based. Header serves only as display text for response
        // messages.
        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to reposition. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The new position for the column (1-based, where 1 is the first position).")] int Position,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header) => { },
            "GetRepositionColumn",
            prompt
        );
    }

    /// <summary>
    /// Uses the simple column descriptions, because resizing needs no group position.
    /// </summary>
    public static AIFunction GetResizeColumn(List<GridAIColumn> columns)
    {
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.Simple);
        var prompt = string.Join(
            " ",
            "Changes the width of a column in the grid to a specified pixel value.",
            "Available columns:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'resize Nth column of type X', identify the column by its position and type.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        // Width is a string rather than a number so the model can return any CSS width, such as
        // "150px", "20%" or "auto". Nothing here checks that the value is valid CSS.
        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to resize. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The new width for the column. Can be any valid CSS width value, including absolute units (px, cm, etc.), relative units (em, rem, vw, %), or keywords (auto, max-content, fit-content, etc.).")] string Width,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header) => { },
            "GetResizeColumn",
            prompt
        );
    }

    /// <summary>
    /// Same prompt pattern as GetResizeColumn, with lock-specific wording and example.
    /// </summary>
    public static AIFunction GetLockColumn(List<GridAIColumn> columns)
    {
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.Simple);
        var prompt = string.Join(
            " ",
            "Locks a column in the grid, preventing it from scrolling with other columns.",
            "Available columns:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'lock Nth column of type X', identify the column by its position and type.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        // The third argument's key is "lockPosition", spelled as written, unlike the PascalCase
        // keys elsewhere. It takes 'start' or 'end' according to its hint.
        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to lock. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header,
             [Description("The lock position for the column: 'start' for locking to the left, 'end' for locking to the right.")] string lockPosition) => { },
            "GetLockColumn",
            prompt
        );
    }

    /// <summary>
    /// Same prompt pattern as the other simple column tools. The arguments are only Id and Header.
    /// </summary>
    public static AIFunction GetUnlockColumn(List<GridAIColumn> columns)
    {
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.Simple);
        var prompt = string.Join(
            " ",
            "Unlocks a previously locked column in the grid, allowing it to scroll normally.",
            "Available columns:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'unlock Nth column of type X', identify the column by its position and type.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to unlock. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header) => { },
            "GetUnlockColumn",
            prompt
        );
    }

    /// <summary>
    /// Same prompt pattern as GetUnlockColumn. The column is identified by Id, with Header for
    /// display text.
    /// </summary>
    public static AIFunction GetShowColumn(List<GridAIColumn> columns)
    {
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.Simple);
        var prompt = string.Join(
            " ",
            "Makes a hidden column visible in the grid.",
            "Available columns:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'show Nth column of type X', identify the column by its position and type.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to show. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header) => { },
            "GetShowColumn",
            prompt
        );
    }

    /// <summary>
    /// Same prompt pattern as GetShowColumn, with hide wording. Show and hide share identical
    /// argument keys and differ only in tool name.
    /// </summary>
    public static AIFunction GetHideColumn(List<GridAIColumn> columns)
    {
        var columnInfo = ColumnHierarchyHelper.GetColumnDescriptions(columns, ColumnInfoType.Simple);
        var prompt = string.Join(
            " ",
            "Hides a visible column from the grid display.",
            "Available columns:",
            string.Join("; ", columnInfo) + ".",
            "When the user asks for modification based on field name, return the respective ID.",
            "For semantic requests like 'hide Nth column of type X', identify the column by its position and type.",
            "The Id parameter should contain the unique identifier of the target column."
        );

        return AIFunctionFactory.Create(
            ([Description("The unique identifier of the column to hide. If the user specifies a field name, find the corresponding column ID. For semantic requests like 'Nth column of type X', identify the column by position and type.")] string Id,
             [Description("The human-readable header text of the column. This is used for display purposes in response messages. Extract this from the column information provided.")] string Header) => { },
            "GetHideColumn",
            prompt
        );
    }

    /// <summary>
    /// Column-independent, so no column list is taken. The filename is called optional only in its
    /// description text.
    /// </summary>
    public static AIFunction GetExportExcel()
    {
        return AIFunctionFactory.Create(
            ([Description("Optional filename for the exported Excel file.")] string FileName) => { },
            "GetExportExcel",
            "Exports the current grid data to Excel format."
        );
    }

    /// <summary>
    /// Same shape as GetExportExcel. Only the tool name and wording distinguish the PDF export.
    /// </summary>
    public static AIFunction GetExportPDF()
    {
        return AIFunctionFactory.Create(
            ([Description("Optional filename for the exported PDF file.")] string FileName) => { },
            "GetExportPDF",
            "Exports the current grid data to PDF format."
        );
    }

    /// <summary>
    /// Same shape as GetExportExcel. Only the tool name and wording distinguish the CSV export.
    /// </summary>
    public static AIFunction GetExportCSV()
    {
        return AIFunctionFactory.Create(
            ([Description("Optional filename for the exported CSV file.")] string FileName) => { },
            "GetExportCSV",
            "Exports the current grid data to CSV format."
        );
    }

    /// <summary>
    /// Entry point that registers all twenty-one grid tools on one ChatOptions. The same column
    /// list feeds every field-based tool, so all their prompts agree on the allowed fields.
    /// </summary>
    public static void AddGridChatTools(this ChatOptions options, List<GridAIColumn> columns)
    {
        // If Tools is null, it is replaced with a new empty list. Tools already present are kept
        // and the grid tools are appended after them.
        options.Tools ??= [];
        // Each call builds fresh AIFunction instances without checking for existing ones. Calling
        // this twice on the same options adds a second tool with each name.
        options.Tools.Add(GetFilter(columns));
        options.Tools.Add(GetSort(columns));
        options.Tools.Add(GetGroup(columns));
        options.Tools.Add(GetHighlightDescriptor(columns));
        options.Tools.Add(GetSelectDescriptor(columns));
        options.Tools.Add(GetPage());
        options.Tools.Add(GetPageSize());
        options.Tools.Add(GetRepositionColumn(columns));
        options.Tools.Add(GetResizeColumn(columns));
        options.Tools.Add(GetLockColumn(columns));
        options.Tools.Add(GetUnlockColumn(columns));
        options.Tools.Add(GetShowColumn(columns));
        options.Tools.Add(GetHideColumn(columns));
        options.Tools.Add(GetExportExcel());
        options.Tools.Add(GetExportPDF());
        options.Tools.Add(GetExportCSV());
        options.Tools.Add(GetClearFilter());
        options.Tools.Add(GetClearSort());
        options.Tools.Add(GetClearGroup());
        options.Tools.Add(GetClearHighlightDescriptor());
        options.Tools.Add(GetClearSelectDescriptor());
    }
}
