/*
 * Turns a chat model's reply into structured UI commands: a JSON field map for smart paste, or a
 * list of grid commands built from the tool calls the model made. Grid extraction walks every
 * function call in every message in order, dispatches on the call name to a parser that reads the
 * call's argument dictionary, and wraps each result, paired with a user-facing message built from
 * the message templates, in a command added to one GridAIResponse. Filter, highlight and select
 * calls share a per-extraction GridCommandState, so repeats of one kind fold into the first
 * command of that kind instead of adding new commands. Unknown call names add nothing, and a
 * response that ends up with no commands gets the no-changes message.
 */
using Microsoft.Extensions.AI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Telerik.AI.SmartComponents.Extensions.Commands;
using Telerik.AI.SmartComponents.Extensions.Commands.Grid;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Public entry points are the three extension methods on ChatResponse; everything else is a
    /// private helper reached through ProcessFunctionCall, which always passes each parser a call
    /// whose name matches the one it expects.
    /// </summary>
    public static class ChatResponseExtensions
    {
        /// <summary>
        /// Reads "Field" and "Direction" from the call arguments and returns the sort descriptor
        /// with its message. The name check throws NotImplementedException for any other call name,
        /// which the dispatcher never sends here.
        /// </summary>
        private static (Sort, string) GetToolCallSortContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetSort")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                var field = string.Empty;
                // Direction is "desc" only when the key is absent; a present but null value
                // becomes the empty string, which is passed to Sort as is.
                var direction = "desc";

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Field", out var fieldElement))
                    {
                        field = fieldElement?.ToString() ?? string.Empty;
                    }

                    if (argumentsDictionary.TryGetValue("Direction", out var directionElement))
                    {
                        direction = directionElement?.ToString() ?? string.Empty;
                    }
                }

                var sortDescriptor = new Sort(field, direction);

                // Only the exact lowercase "asc" reads as ascending in the message; "ASC", "desc",
                // "" or any other text all read as "descending", e.g. Field "Price", Direction
                // "up" formats as Price / descending. The template's {0} gets the field and {1}
                // gets the direction word, so a template with a higher placeholder index makes
                // string.Format throw FormatException.
                var message = field == string.Empty
                    ? messages.SortingMissingField
                    : string.Format(messages.SortingApplied, field, direction == "asc" ? "ascending" : "descending");

                // Trim strips leading and trailing whitespace from the formatted template so the
                // message shown is tidy; the same trimming is done by every parser below.
                return (sortDescriptor, message.Trim());
            }
            catch (JsonException ex)
            {
                // Any JsonException raised inside the try is rethrown as a plain Exception whose
                // message is prefixed with "JsonException: " and which keeps the original as
                // InnerException; every parser and ExtractSmartPasteResponse follow this pattern,
                // and other exception types pass through unwrapped.
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same argument handling and message rules as the sort parser, producing a Group instead
        /// of a Sort and using the grouping templates.
        /// </summary>
        private static (Group, string) GetToolCallGroupContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetGroup")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                var field = string.Empty;
                var direction = "desc";

            if (argumentsDictionary != null)
            {
                if (argumentsDictionary.TryGetValue("Field", out var fieldElement))
                {
                    field = fieldElement?.ToString() ?? string.Empty;
                }

                if (argumentsDictionary.TryGetValue("Direction", out var directionElement))
                {
                    direction = directionElement?.ToString() ?? string.Empty;
                }
            }

                var groupDescriptor = new Group(field, direction);

                // An empty field picks the missing-field template, which is used as is without
                // formatting; otherwise "asc" reads as ascending and any other direction as
                // descending.
                var message = field == string.Empty
                    ? messages.GroupingMissingField
                    : string.Format(messages.GroupingApplied, field, direction == "asc" ? "ascending" : "descending");

                return (groupDescriptor, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a composite filter holding at most one Filter from "Field", "Value",
        /// "FilterOperator" and "LogicalOperator". The message stays the missing-field template
        /// unless both a non-empty field and a "Value" key are present.
        /// </summary>
        private static (CompositeFilter, string) GetToolCallFilterContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetFilter")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;

                // A fresh descriptor per call; ProcessFilterFunction either uses it as the first
                // filter command or merges its single filter into an earlier one.
                var filterDescriptor = new CompositeFilter();
                var field = string.Empty;
                // Starts as the missing-field template, so an argument dictionary that is null, or
                // that lacks Field or Value, returns an empty filter list with this message.
                var message = messages.FilteringMissingField;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Field", out var fieldElement))
                    {
                        field = fieldElement?.ToString() ?? string.Empty;
                    }

                    // Matching is case-insensitive because of ToLowerInvariant, so "OR" and "Or"
                    // both give Or; a null value or any text other than "and"/"or" falls back to
                    // And.
                    if (argumentsDictionary.TryGetValue("LogicalOperator", out var logicalOperatorElement))
                    {
                        var logicalOperatorString = logicalOperatorElement?.ToString()?.ToLowerInvariant();
                        filterDescriptor.LogicalOperator = logicalOperatorString switch
                        {
                            "and" => FilterCompositionLogicalOperator.And,
                            "or" => FilterCompositionLogicalOperator.Or,
                            _ => FilterCompositionLogicalOperator.And
                        };
                    }
                    else
                    {
                        // When there is no "LogicalOperator" key the operator is set to And
                        // explicitly; when the argument dictionary is null this block is skipped
                        // and the descriptor keeps whatever CompositeFilter starts with.
                        filterDescriptor.LogicalOperator = FilterCompositionLogicalOperator.And;
                    }

                    // A filter needs both a non-empty field and a "Value" key; a Value key whose
                    // value is null still passes and yields an empty-string value.
                    if (!string.IsNullOrEmpty(field) &&
                        argumentsDictionary.TryGetValue("Value", out var valueElement))
                    {
                        var value = valueElement?.ToString() ?? string.Empty;
                        var filterOperator = FilterOperator.Contains;

                        // Contains is the operator when "FilterOperator" is absent, when its value
                        // is null, and when its text does not parse.
                        if (argumentsDictionary.TryGetValue("FilterOperator", out var filterOperatorElement))
                        {
                            var filterOperatorString = filterOperatorElement?.ToString() ?? "contains";
                            // Enum.TryParse with ignoreCase true matches member names regardless
                            // of case, so "CONTAINS" and "contains" both work; it also accepts
                            // numeric text, which is turned into the enum value with that number.
                            filterOperator = Enum.TryParse(filterOperatorString, true, out FilterOperator parsedOperator) ? parsedOperator : FilterOperator.Contains;
                        }

                        // The template receives {0} field, {1} the operator's readable text from
                        // ToReadableString, and {2} the value; e.g. Field "City", Value "Paris"
                        // with no operator formats with City, the readable form of Contains, and
                        // Paris.
                        message = string.Format(messages.FilteringApplied, field, filterOperator.ToReadableString(), value);

                        // This is the only place a filter is added, so each descriptor returned
                        // here holds zero or one filter, which MergeFilterCommand relies on when
                        // it copies only Filters[0].
                        filterDescriptor.Filters.Add(new Filter(field, filterOperator, value));
                    }
                }

                return (filterDescriptor, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Parses a select call into a CompositeSelect: the same field, value and operator rules as
        /// filtering, plus an optional "Cell" that switches the message from row selection to cell
        /// selection and records that cell key.
        /// </summary>
        private static (CompositeSelect, string) GetToolCallSelectContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetSelectDescriptor")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;

                // Fresh per call; ProcessSelectFunction keeps the first one and merges the filters
                // and cells of later ones into it.
                var cellSelection = new CompositeSelect();
                var field = string.Empty;

                // set message to no filter
                var message = messages.SelectMissingField;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Field", out var fieldElement))
                    {
                        field = fieldElement?.ToString() ?? string.Empty;
                    }

                    // And is set first so that a missing key, a null value or unrecognised text
                    // all leave And in place; only "or" in any casing changes it.
                    cellSelection.LogicalOperator = FilterCompositionLogicalOperator.And;

                    if (argumentsDictionary.TryGetValue("LogicalOperator", out var logicalOperatorElement))
                    {
                        var logicalOperatorString = logicalOperatorElement?.ToString()?.ToLowerInvariant();
                        cellSelection.LogicalOperator = logicalOperatorString switch
                        {
                            "and" => FilterCompositionLogicalOperator.And,
                            "or" => FilterCompositionLogicalOperator.Or,
                            _ => FilterCompositionLogicalOperator.And
                        };
                    }

                    if (!string.IsNullOrEmpty(field) &&
                        argumentsDictionary.TryGetValue("Value", out var valueElement))
                    {
                        var value = valueElement?.ToString() ?? string.Empty;
                        var filterOperator = FilterOperator.Contains;

                        if (argumentsDictionary.TryGetValue("FilterOperator", out var filterOperatorElement))
                        {
                            // Unlike filtering, an unparsable or null operator here falls back to
                            // StartsWith, but an absent "FilterOperator" key still leaves Contains
                            // from the line above; e.g. "between" gives StartsWith, no key gives
                            // Contains.
                            var filterOperatorString = filterOperatorElement?.ToString() ?? "startsWith";
                            filterOperator = Enum.TryParse(filterOperatorString, true, out FilterOperator parsedOperator) ? parsedOperator : FilterOperator.StartsWith;
                        }

                        var cell = string.Empty;

                        // Without a "Cell" key the row-selection template is used with {0} field,
                        // {1} operator text and {2} value.
                        if (!argumentsDictionary.TryGetValue("Cell", out var cellElement))
                        {
                            message = string.Format(messages.RowSelectApplied, field, filterOperator.ToReadableString(), value);
                        }
                        else
                        {
                            cell = cellElement?.ToString() ?? string.Empty;

                            // A Cell key whose value is null or empty is treated like no cell at
                            // all: row message and no cell entry.
                            if (string.IsNullOrEmpty(cell))
                            {
                                message = string.Format(messages.RowSelectApplied, field, filterOperator.ToReadableString(), value);
                            }
                            else
                            {
                                // The cell template shifts the arguments by one: {0} cell, {1}
                                // field, {2} operator text, {3} value.
                                message = string.Format(
                                    messages.CellSelectApplied,
                                    cell,
                                    field,
                                    filterOperator.ToReadableString(),
                                    value);

                                // Cell keys map to true; the key is the text given in the call, so
                                // two calls naming the same cell end up as one entry after
                                // merging.
                                if (!string.IsNullOrEmpty(cell) && !cellSelection.Cells.ContainsKey(cell))
                                {
                                    cellSelection.Cells[cell] = true;
                                }
                            }
                        }

                        // Added only inside the field-and-value branch, so a descriptor carries at
                        // most one filter even when a cell is named; with no field or value,
                        // neither cell nor filter is recorded.
                        cellSelection.Filters.Add(new Filter(field, filterOperator, value));
                    }
                }

                return (cellSelection, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Parses a highlight call with exactly the rules of the select parser, including the
        /// StartsWith fallback and the optional "Cell", but fills a CompositeHighlight and uses the
        /// highlighting templates.
        /// </summary>
        private static (CompositeHighlight, string) GetToolCallHighlightContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetHighlightDescriptor")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;

                var cellHighlight = new CompositeHighlight();
                var field = string.Empty;

                // set message to no filter
                var message = messages.HighlightingMissingField;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Field", out var fieldElement))
                    {
                        field = fieldElement?.ToString() ?? string.Empty;
                    }

                    // Defaults to And before reading "LogicalOperator", so missing, null and
                    // unknown values all give And.
                    cellHighlight.LogicalOperator = FilterCompositionLogicalOperator.And;

                    if (argumentsDictionary.TryGetValue("LogicalOperator", out var logicalOperatorElement))
                    {
                        var logicalOperatorString = logicalOperatorElement?.ToString()?.ToLowerInvariant();
                        cellHighlight.LogicalOperator = logicalOperatorString switch
                        {
                            "and" => FilterCompositionLogicalOperator.And,
                            "or" => FilterCompositionLogicalOperator.Or,
                            _ => FilterCompositionLogicalOperator.And
                        };
                    }

                    if (!string.IsNullOrEmpty(field) &&
                        argumentsDictionary.TryGetValue("Value", out var valueElement))
                    {
                        var value = valueElement?.ToString() ?? string.Empty;
                        var filterOperator = FilterOperator.Contains;

                        if (argumentsDictionary.TryGetValue("FilterOperator", out var filterOperatorElement))
                        {
                            // Null or unparsable operator text falls back to StartsWith; an absent
                            // key keeps Contains.
                            var filterOperatorString = filterOperatorElement?.ToString() ?? "startsWith";
                            filterOperator = Enum.TryParse(filterOperatorString, true, out FilterOperator parsedOperator) ? parsedOperator : FilterOperator.StartsWith;
                        }

                        var cell = string.Empty;

                        if (!argumentsDictionary.TryGetValue("Cell", out var cellElement))
                        {
                            message = string.Format(messages.RowHighlightingApplied, field, filterOperator.ToReadableString(), value);
                        }
                        else
                        {
                            cell = cellElement?.ToString() ?? string.Empty;

                            if (string.IsNullOrEmpty(cell))
                            {
                                message = string.Format(messages.RowHighlightingApplied, field, filterOperator.ToReadableString(), value);
                            }
                            else
                            {
                                message = string.Format(
                                    messages.CellHighlightingApplied,
                                    cell,
                                    field,
                                    filterOperator.ToReadableString(),
                                    value);

                                // Each named, non-empty cell is stored with the value true;
                                // MergeHighlightCommand later unions these keys across calls.
                                if (!string.IsNullOrEmpty(cell) && !cellHighlight.Cells.ContainsKey(cell))
                                {
                                    cellHighlight.Cells[cell] = true;
                                }
                            }
                        }

                        // At most one filter per descriptor, so merging copies Filters[0] only.
                        cellHighlight.Filters.Add(new Filter(field, filterOperator, value));
                    }
                }

                return (cellHighlight, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }
        
		/// <summary>
		/// Reads "PageNumber" and returns it with the page-changed message, formatted with the
		/// number as {0}.
		/// </summary>
		private static (int, string) GetToolCallPageContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetPage")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                // Page 1 is used when arguments are null, the key is absent, or its text is not an
                // integer.
                var pageNumber = 1;
                
                if (argumentsDictionary != null && 
                    argumentsDictionary.TryGetValue("PageNumber", out var pageNumberElement))
                {
                    var pageNumberString = pageNumberElement?.ToString();
                    if (int.TryParse(pageNumberString, out var parsedPageNumber))
                    {
                        // Values below 1 are raised to 1: "0" and "-4" both give 1, "7" gives 7,
                        // and "2.5" fails int.TryParse and stays 1.
                        pageNumber = Math.Max(1, parsedPageNumber);
                    }
                }

                var message = string.Format(messages.PageChanged, pageNumber);
                return (pageNumber, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads "Size" and returns the page size with the size-changed message, formatted with the
        /// size as {0}.
        /// </summary>
        private static (int, string) GetToolCallPageSizeContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetPageSize")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                // Size 10 is used when arguments are null, the key is absent, or its text is not
                // an integer.
                var pageSize = 10;
                
                if (argumentsDictionary != null && 
                    argumentsDictionary.TryGetValue("Size", out var sizeElement))
                {
                    var sizeString = sizeElement?.ToString();
                    if (int.TryParse(sizeString, out var parsedSize))
                    {
                        // Clamped to at least 1, so "0" or "-5" give 1; there is no upper bound,
                        // so "100000" passes through.
                        pageSize = Math.Max(1, parsedSize);
                    }
                }

                var message = string.Format(messages.PageSizeChanged, pageSize);
                return (pageSize, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads "Id" and a one-based "Position" and returns the column id, a zero-based index and
        /// the reorder message.
        /// </summary>
        private static (string, int, string) GetToolCallRepositionColumnContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetRepositionColumn")
            {
                throw new NotImplementedException();
            }

            try
            {
                var columnId = string.Empty;
                var newIndex = 0;
                var argumentsDictionary = functionCall.Arguments;
                
                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Id", out var idElement))
                    {
                        columnId = idElement?.ToString() ?? string.Empty;
                    }

                    if (argumentsDictionary.TryGetValue("Position", out var positionElement))
                    {
                        var positionString = positionElement?.ToString();
                        if (int.TryParse(positionString, out var parsedPosition))
                        {
                            // Converts the one-based position to a zero-based index, clamped at 0:
                            // "3" gives 2, "1" and "0" both give 0, and a non-integer leaves the
                            // default 0.
                            newIndex = Math.Max(0, parsedPosition - 1);
                        }
                    }

                    var headerText = GetColumnDisplayText(argumentsDictionary, columnId);
                    // The message adds 1 back, so it shows the one-based position after clamping;
                    // "0" in the call reads as position 1. The header text replaces the id when a
                    // non-empty "Header" argument is present.
                    var message = string.Format(messages.ColumnReordered, headerText, newIndex + 1);
                    return (columnId, newIndex, message.Trim());
                }

                // With a null argument dictionary the id is empty, the index 0 and the message
                // empty, and the caller still adds a reorder command with these values.
                return (columnId, newIndex, string.Empty);
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads "Id", "Width" and an optional "Header" and returns the column id, the width text
        /// and the resize message; the width is passed on as text, not parsed as a number.
        /// </summary>
        private static (string, string, string) GetToolCallResizeColumnContent(FunctionCallContent functionCall, IMessageTemplates messages)
        {
            if (functionCall.Name != "GetResizeColumn")
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                var columnId = string.Empty;
                var width = string.Empty;
                var message = string.Empty;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Id", out var idElement))
                    {
                        columnId = idElement?.ToString() ?? string.Empty;
                    }

                    // An absent "Width" key leaves the width empty; only a present key whose value
                    // is null, empty or whitespace becomes "auto", e.g. "  " gives "auto" while
                    // "150px" is kept as is.
                    if (argumentsDictionary.TryGetValue("Width", out var widthElement))
                    {
                        width = widthElement?.ToString() ?? string.Empty;
                        if (string.IsNullOrWhiteSpace(width))
                        {
                            width = "auto";
                        }
                    }

                    var headerText = GetColumnDisplayText(argumentsDictionary, columnId);
                    // {0} is the header text or column id and {1} the width text; with a null
                    // argument dictionary the message stays empty.
                    message = string.Format(messages.ColumnResized, headerText, width);
                }

                return (columnId, width, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Shared by lock and unlock: isLocked picks the expected call name and the template, and
        /// the same Id, Header and lockPosition reading applies to both.
        /// </summary>
        private static (string, string, string) GetToolCallLockColumnContent(FunctionCallContent functionCall, IMessageTemplates messages, bool isLocked)
        {
            var expectedFunctionName = isLocked ? "GetLockColumn" : "GetUnlockColumn";
            if (functionCall.Name != expectedFunctionName)
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                var columnId = string.Empty;
                var lockPosition = string.Empty;
                var message = string.Empty;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Id", out var idElement))
                    {
                        columnId = idElement?.ToString() ?? string.Empty;
                    }

                    // This key is read as lowercase "lockPosition", while the other keys in this
                    // file start with a capital; a dictionary lookup matches its keys exactly,
                    // unless the dictionary was built with a case-insensitive comparer.
                    if (argumentsDictionary.TryGetValue("lockPosition", out var lockPositionElement))
                    {
                        lockPosition = lockPositionElement?.ToString() ?? string.Empty;
                    }

                    var headerText = GetColumnDisplayText(argumentsDictionary, columnId);
                    message = isLocked
                        ? string.Format(messages.ColumnLocked, headerText)
                        : string.Format(messages.ColumnUnlocked, headerText);
                }

                // The tuple order is id, message, then lock position, which differs from the other
                // parsers; the two callers destructure it in that order, and the unlock caller
                // discards the position.
                return (columnId, message.Trim(), lockPosition);
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Shared by show and hide: isVisible selects the expected call name and the template,
        /// which gets the header text or column id as {0}; with null arguments the message stays
        /// empty.
        /// </summary>
        private static (string, string) GetToolCallVisibilityColumnContent(FunctionCallContent functionCall, IMessageTemplates messages, bool isVisible)
        {
            var expectedFunctionName = isVisible ? "GetShowColumn" : "GetHideColumn";
            if (functionCall.Name != expectedFunctionName)
            {
                throw new NotImplementedException();
            }

            try
            {
                var argumentsDictionary = functionCall.Arguments;
                var columnId = string.Empty;
                var message = string.Empty;

                if (argumentsDictionary != null)
                {
                    if (argumentsDictionary.TryGetValue("Id", out var idElement))
                    {
                        columnId = idElement?.ToString() ?? string.Empty;
                    }

                    var headerText = GetColumnDisplayText(argumentsDictionary, columnId);
                    // The template is chosen by the flag, not by the call name, so a caller must
                    // pass the flag that matches the name checked above.
                    message = isVisible
                        ? string.Format(messages.ColumnShown, headerText)
                        : string.Format(messages.ColumnHidden, headerText);
                }

                return (columnId, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the other parsers there is no name check here; the three export callers pass the
        /// format text, which picks the message, and only "FileName" is read from the arguments.
        /// </summary>
        private static (string, string) GetToolCallExportContent(FunctionCallContent functionCall, IMessageTemplates messages, string format)
        {
            // Used when the arguments are null, the key is absent, or its value is null.
            var fileName = "exported_data";

            try
            {
                var argumentsDictionary = functionCall.Arguments;

                if (argumentsDictionary != null && argumentsDictionary.TryGetValue("FileName", out var fileNameElement))
                {
                    // A non-null value is kept even when empty, so FileName "" gives an empty file
                    // name rather than the default.
                    fileName = fileNameElement?.ToString() ?? fileName;
                }

                // Matching on the upper-cased format makes "Excel", "excel" and "EXCEL"
                // equivalent; a format outside the three gets a built-in English sentence instead
                // of a template.
                var message = format.ToUpperInvariant() switch
                {
                    "EXCEL" => messages.ExportedToExcel,
                    "PDF" => messages.ExportedToPDF,
                    "CSV" => messages.ExportedToCSV,
                    _ => $"Grid data exported to {format} format."
                };

                return (fileName, message.Trim());
            }
            catch (JsonException ex)
            {
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Parses the whole reply text as one JSON object and returns its properties as the
        /// smart-paste field values.
        /// </summary>
        public static SmartPasteResponse ExtractSmartPasteResponse(this ChatResponse response)
        {
            try
            {
                // With object as the value type, System.Text.Json stores each value as a
                // JsonElement rather than a string or number; text that is not a JSON object, such
                // as plain prose or an array, raises JsonException, and the literal "null" yields
                // a null dictionary.
                var fieldValues = JsonSerializer.Deserialize<Dictionary<string, object>>(response.Text);

                return new SmartPasteResponse { FieldValues = fieldValues };
            }
            catch (JsonException ex)
            {
                // Wrapping keeps the parser's message text and inner exception for callers that
                // catch Exception.
                throw new Exception("JsonException: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses a new default MessageTemplates on each call, so messages come from its built-in
        /// texts.
        /// </summary>
        public static GridAIResponse ExtractGridResponse(this ChatResponse response)
        {
            var messages = new MessageTemplates();
            return ExtractGridResponse(response, messages);
        }

        /// <summary>
        /// Builds the grid response in call order; the command list follows the order of the tool
        /// calls, except that later filter, highlight and select calls merge into the first of
        /// their kind.
        /// </summary>
        public static GridAIResponse ExtractGridResponse(this ChatResponse response, IMessageTemplates messages)
        {
            var commandResponse = new GridAIResponse();
            // Created per extraction, so merging happens only between calls of one response, never
            // across separate ExtractGridResponse calls.
            var commandState = new GridCommandState();

            // Any exception from a parser stops the loop and propagates, so no partial response is
            // returned.
            foreach (var functionCall in ExtractFunctionCalls(response))
            {
                ProcessFunctionCall(functionCall, commandResponse, messages, commandState);
            }

            // Must run after the loop, since it checks whether any command was added.
            SetDefaultMessageIfNoCommands(commandResponse, messages);

            return commandResponse;
        }

        /// <summary>
        /// Flattens all contents of all messages and keeps only function calls, lazily and in
        /// message order; messages whose Contents is null are skipped by the Where clause before
        /// SelectMany.
        /// </summary>
        private static IEnumerable<FunctionCallContent> ExtractFunctionCalls(ChatResponse response)
        {
            return response
                .Messages
                .Where(message => message.Contents != null)
                .SelectMany(message => message.Contents)
                .OfType<FunctionCallContent>();
        }

        /// <summary>
        /// Picks the column label for messages: a non-empty "Header" argument wins; otherwise the
        /// id is used, e.g. Header "" with Id "price" gives "price".
        /// </summary>
        private static string GetColumnDisplayText(IDictionary<string, object?>? argumentsDictionary, string columnId)
        {
            if (argumentsDictionary != null && argumentsDictionary.TryGetValue("Header", out var headerElement))
            {
                var headerValue = headerElement?.ToString() ?? string.Empty;
                if (!string.IsNullOrEmpty(headerValue))
                {
                    return headerValue;
                }
            }

            return columnId;
        }

        /// <summary>
        /// Routes one call by exact, case-sensitive name; a name that matches no case adds nothing
        /// and raises no error.
        /// </summary>
        private static void ProcessFunctionCall(
            FunctionCallContent functionCall,
            GridAIResponse commandResponse,
            IMessageTemplates messages,
            GridCommandState commandState)
        {
            // The mergeable kinds (filter, highlight, select) also receive commandState; the rest
            // always add a new command per call, so two sort calls give two sort commands.
            switch (functionCall.Name)
            {
                case "GetSort":
                    ProcessSortFunction(functionCall, commandResponse, messages);
                    break;
                case "GetFilter":
                    ProcessFilterFunction(functionCall, commandResponse, messages, commandState);
                    break;
                case "GetGroup":
                    ProcessGroupFunction(functionCall, commandResponse, messages);
                    break;
                case "GetHighlightDescriptor":
                    ProcessHighlightFunction(functionCall, commandResponse, messages, commandState);
                    break;
                case "GetSelectDescriptor":
                    ProcessSelectFunction(functionCall, commandResponse, messages, commandState);
                    break;
                case "GetPage":
                    ProcessPageFunction(functionCall, commandResponse, messages);
                    break;
                case "GetPageSize":
                    ProcessPageSizeFunction(functionCall, commandResponse, messages);
                    break;
                case "GetRepositionColumn":
                    ProcessRepositionColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetResizeColumn":
                    ProcessResizeColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetLockColumn":
                    ProcessLockColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetUnlockColumn":
                    ProcessUnlockColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetShowColumn":
                    ProcessShowColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetHideColumn":
                    ProcessHideColumnFunction(functionCall, commandResponse, messages);
                    break;
                case "GetExportExcel":
                    ProcessExportExcelFunction(functionCall, commandResponse, messages);
                    break;
                case "GetExportPDF":
                    ProcessExportPDFFunction(functionCall, commandResponse, messages);
                    break;
                case "GetExportCSV":
                    ProcessExportCSVFunction(functionCall, commandResponse, messages);
                    break;
                // The clear commands need no arguments and carry the template text without
                // formatting or trimming.
                case "GetClearFilter":
                    commandResponse.AddCommand(new GridClearFilterCommand(messages.FilteringCleared));
                    break;
                case "GetClearSort":
                    commandResponse.AddCommand(new GridClearSortCommand(messages.SortingCleared));
                    break;
                case "GetClearGroup":
                    commandResponse.AddCommand(new GridClearGroupCommand(messages.GroupingCleared));
                    break;
                case "GetClearHighlightDescriptor":
                    commandResponse.AddCommand(new GridClearHighlightCommand(messages.HighlightingCleared));
                    break;
                case "GetClearSelectDescriptor":
                    commandResponse.AddCommand(new GridClearSelectCommand(messages.SelectCleared));
                    break;
            }
        }

        /// <summary>
        /// Each of these Process helpers pairs one parser with one command type and appends the
        /// command; the parser's result order must match the destructuring here.
        /// </summary>
        private static void ProcessSortFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (sortDescriptor, message) = GetToolCallSortContent(functionCall, messages);
            commandResponse.AddCommand(new GridSortCommand(sortDescriptor, message));
        }

        /// <summary>
        /// The first filter call creates and registers the command; later ones only mutate it, so
        /// its message stays the first call's message.
        /// </summary>
        private static void ProcessFilterFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages, GridCommandState commandState)
        {
            var (filterDescriptor, message) = GetToolCallFilterContent(functionCall, messages);

            // The command is stored in the state and added to the response as the same object, so
            // later merges change the command already in the list.
            if (commandState.FilterCommand == null)
            {
                commandState.FilterCommand = new GridFilterCommand(filterDescriptor, message);
                commandResponse.AddCommand(commandState.FilterCommand);
            }
            else
            {
                // A later call without a usable field and value adds no filter, and since
                // MergeFilterCommand skips empty descriptors, it changes nothing at all.
                MergeFilterCommand(commandState.FilterCommand, filterDescriptor);
            }
        }

        private static void ProcessGroupFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (groupDescriptor, message) = GetToolCallGroupContent(functionCall, messages);
            commandResponse.AddCommand(new GridGroupCommand(groupDescriptor, message));
        }

        /// <summary>
        /// Same first-creates, later-merges flow as filtering, for highlight descriptors with their
        /// cell keys.
        /// </summary>
        private static void ProcessHighlightFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages, GridCommandState commandState)
        {
            var (highlightDescriptor, message) = GetToolCallHighlightContent(functionCall, messages);

            if (commandState.HighlightCommand == null)
            {
                commandState.HighlightCommand = new GridHighlightCommand(highlightDescriptor, message);
                commandResponse.AddCommand(commandState.HighlightCommand);
            }
            else
            {
                MergeHighlightCommand(commandState.HighlightCommand, highlightDescriptor);
            }
        }

        /// <summary>
        /// Same first-creates, later-merges flow, for select descriptors and their cells.
        /// </summary>
        private static void ProcessSelectFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages, GridCommandState commandState)
        {
            var (selectDescriptor, message) = GetToolCallSelectContent(functionCall, messages);

            if (commandState.SelectCommand == null)
            {
                commandState.SelectCommand = new GridSelectCommand(selectDescriptor, message);
                commandResponse.AddCommand(commandState.SelectCommand);
            }
            else
            {
                MergeSelectCommand(commandState.SelectCommand, selectDescriptor);
            }
        }

        private static void ProcessPageFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (pageNumber, message) = GetToolCallPageContent(functionCall, messages);
            commandResponse.AddCommand(new GridPageCommand(pageNumber, message));
        }

        private static void ProcessPageSizeFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (pageSize, message) = GetToolCallPageSizeContent(functionCall, messages);
            commandResponse.AddCommand(new GridPageSizeCommand(pageSize, message));
        }

        /// <summary>
        /// The index handed to the command is zero-based, while the message shows it one-based.
        /// </summary>
        private static void ProcessRepositionColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (columnId, newIndex, message) = GetToolCallRepositionColumnContent(functionCall, messages);
            commandResponse.AddCommand(new GridColumnReorderCommand(columnId, newIndex, message));
        }

        private static void ProcessResizeColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (columnId, width, message) = GetToolCallResizeColumnContent(functionCall, messages);
            commandResponse.AddCommand(new GridColumnResizeCommand(columnId, width, message));
        }

        /// <summary>
        /// Passing true makes the shared parser expect "GetLockColumn" and use the locked template.
        /// </summary>
        private static void ProcessLockColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (columnId, message, lockPosition) = GetToolCallLockColumnContent(functionCall, messages, true);
            commandResponse.AddCommand(new GridColumnLockCommand(columnId, message, lockPosition));
        }

        private static void ProcessUnlockColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            // Passing false makes the shared parser expect "GetUnlockColumn"; the lock position it
            // returns is not used by the unlock command.
            var (columnId, message, _) = GetToolCallLockColumnContent(functionCall, messages, false);
            commandResponse.AddCommand(new GridColumnUnlockCommand(columnId, message));
        }

        private static void ProcessShowColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (columnId, message) = GetToolCallVisibilityColumnContent(functionCall, messages, true);
            commandResponse.AddCommand(new GridColumnShowCommand(columnId, message));
        }

        private static void ProcessHideColumnFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (columnId, message) = GetToolCallVisibilityColumnContent(functionCall, messages, false);
            commandResponse.AddCommand(new GridColumnHideCommand(columnId, message));
        }

        /// <summary>
        /// The format text passed here only selects the message template; the command type fixes
        /// the actual export format.
        /// </summary>
        private static void ProcessExportExcelFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (fileName, message) = GetToolCallExportContent(functionCall, messages, "Excel");
            commandResponse.AddCommand(new GridExportExcelCommand(fileName, message));
        }

        private static void ProcessExportPDFFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (fileName, message) = GetToolCallExportContent(functionCall, messages, "PDF");
            commandResponse.AddCommand(new GridExportPDFCommand(fileName, message));
        }

        private static void ProcessExportCSVFunction(FunctionCallContent functionCall, GridAIResponse commandResponse, IMessageTemplates messages)
        {
            var (fileName, message) = GetToolCallExportContent(functionCall, messages, "CSV");
            commandResponse.AddCommand(new GridExportCSVCommand(fileName, message));
        }

        /// <summary>
        /// Folds a later filter call into the first command: only Filters[0] is copied, and the
        /// logical operator is overwritten with the later call's. E.g. first call A with Or, second
        /// call B with And gives filters A and B joined by And.
        /// </summary>
        private static void MergeFilterCommand(GridFilterCommand filterCommand, CompositeFilter filterDesc)
        {
            if (filterDesc.Filters.Count > 0)
            {
                // Copying only the first entry suffices because the filter parser never adds more
                // than one.
                filterCommand.Filter.Filters.Add(filterDesc.Filters[0]);
                // The operator is replaced only when a filter is added; a later call with no
                // filter leaves the operator as it was.
                filterCommand.Filter.LogicalOperator = filterDesc.LogicalOperator;
            }
        }

        /// <summary>
        /// Same filter merge as above, then unions the cell keys: a key already present keeps its
        /// value and new keys are copied across.
        /// </summary>
        private static void MergeHighlightCommand(GridHighlightCommand highlightCommand, CompositeHighlight highlightDescriptor)
        {
            if (highlightDescriptor.Filters.Count > 0)
            {
                highlightCommand.Highlight.Filters.Add(highlightDescriptor.Filters[0]);
                highlightCommand.Highlight.LogicalOperator = highlightDescriptor.LogicalOperator;
            }
            // Cells are copied even when the later descriptor has no filter, but the parser only
            // records a cell together with a filter, so in practice both arrive together.
            foreach (var cell in highlightDescriptor.Cells)
            {
                if (!highlightCommand.Highlight.Cells.ContainsKey(cell.Key))
                {
                    highlightCommand.Highlight.Cells[cell.Key] = cell.Value;
                }
            }
        }

        /// <summary>
        /// Select counterpart of MergeHighlightCommand: appends the single new filter, takes the
        /// later logical operator, and adds cell keys not yet present.
        /// </summary>
        private static void MergeSelectCommand(GridSelectCommand command, CompositeSelect cellSelection)
        {
            if (cellSelection.Filters.Count > 0)
            {
                command.Select.Filters.Add(cellSelection.Filters[0]);
                command.Select.LogicalOperator = cellSelection.LogicalOperator;
            }
            foreach (var cell in cellSelection.Cells)
            {
                if (!command.Select.Cells.ContainsKey(cell.Key))
                {
                    command.Select.Cells[cell.Key] = cell.Value;
                }
            }
        }

        /// <summary>
        /// Sets the no-changes message only when nothing was added, e.g. a reply with no tool calls
        /// or only unrecognised names; otherwise the response message is left untouched.
        /// </summary>
        private static void SetDefaultMessageIfNoCommands(GridAIResponse commandResponse, IMessageTemplates messages)
        {
            if (commandResponse.Commands.Count == 0)
            {
                commandResponse.Message = messages.NoChanges;
            }
        }

        /// <summary>
        /// Remembers the first command of each mergeable kind within one extraction; each property
        /// is null until that kind is first seen.
        /// </summary>
        private sealed class GridCommandState
        {
            /// <summary>
            /// Also the instance already in the response's command list, which is why merging into
            /// it needs no re-adding.
            /// </summary>
            public GridFilterCommand? FilterCommand { get; set; }
            public GridHighlightCommand? HighlightCommand { get; set; }
            public GridSelectCommand? SelectCommand { get; set; }
        }
    }
}
