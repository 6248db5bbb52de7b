/*
 * Turns a tree of grid columns into one text line per column, in depth-first order with each group
 * line followed by its children. The simple form lists ID, field and type and marks groups; the
 * hierarchy form adds dotted 1-based paths, positions within the parent, the valid position range
 * and sibling names.
 */
using System;
using System.Collections.Generic;

namespace Telerik.AI.SmartComponents.Extensions;

internal static class ColumnHierarchyHelper
{
    internal static List<string> GetColumnDescriptions(List<GridAIColumn> columns, ColumnInfoType infoType)
    {
        // Any value other than Simple or FullHierarchy also gets the simple form.
        return infoType switch
        {
            ColumnInfoType.Simple => GetSimpleColumnDescriptions(columns),
            ColumnInfoType.FullHierarchy => GetColumnDescriptionsWithHierarchy(columns),
            _ => GetSimpleColumnDescriptions(columns) // fallback
        };
    }

    internal static List<string> GetSimpleColumnDescriptions(List<GridAIColumn> columns)
    {
        var descriptions = new List<string>();

        void ProcessColumns(List<GridAIColumn> cols)
        {
            foreach (var column in cols)
            {
                // A column with a null or empty Field gets no Field part at all here, unlike the
                // hierarchy form, which writes Field=''.
                var fieldInfo = !string.IsNullOrEmpty(column.Field) ? $", Field='{column.Field}'" : "";
                var description = $"ID='{column.Id}'{fieldInfo}, Type='{column.Type}'";

                if (column.Columns != null && column.Columns.Count > 0)
                {
                    // A group line keeps its own Field part and is added before its children, so a
                    // group with Field empty and ID 'g' reads "ID='g', Type='…' (Group)".
                    description += " (Group)";
                    descriptions.Add(description);
                    ProcessColumns(column.Columns);
                }
                else
                {
                    descriptions.Add(description);
                }
            }
        }

        ProcessColumns(columns);
        return descriptions;
    }

    internal static List<string> GetColumnDescriptionsWithHierarchy(List<GridAIColumn> columns)
    {
        var descriptions = new List<string>();
        ProcessColumns(columns, "", 0);
        return descriptions;

        // For columns [A, G] where G holds children B (Field 'City') and C (Field 'Zip'), the
        // lines are "Column 1: …", "Column Group 2: … Current Position=2 (contains 2 child
        // columns)", then "Child Column 2.1: ID=…, Field='City', Type=…, Current Position=1
        // (Parent: 2, Valid positions: 1-2), Siblings: [pos 2: Zip]" and a matching line for 2.2.
        void ProcessColumns(List<GridAIColumn> cols, string parentPath = "", int level = 0)
        {
            for (int i = 0; i < cols.Count; i++)
            {
                var column = cols[i];
                var currentPosition = i + 1; // 1-based positioning
                var currentPath = string.IsNullOrEmpty(parentPath) ? $"{currentPosition}" : $"{parentPath}.{currentPosition}";

                // A column counts as a group only when it has at least one child; an empty Columns
                // list is described as a regular column.
                if (column.Columns != null && column.Columns.Count > 0)
                {
                    // This is a column group
                    descriptions.Add($"Column Group {currentPath}: ID='{column.Id}', Type='{column.Type}', Current Position={currentPosition} (contains {column.Columns.Count} child columns)");
                    ProcessColumns(column.Columns, currentPath, level + 1);
                }
                else
                {
                    // This is a regular column
                    var columnType = level > 0 ? "Child " : "";
                    var fieldInfo = !string.IsNullOrEmpty(column.Field) ? $", Field='{column.Field}'" : ", Field=''";
                    var currentPositionInfo = $", Current Position={currentPosition}";
                    // Top-level columns get no parent or sibling details; the valid range is the
                    // size of the parent's child list, including sibling groups.
                    var parentInfo = level > 0 ? $" (Parent: {parentPath}, Valid positions: 1-{cols.Count})" : "";
                    var siblingInfo = "";

                    // Add sibling information for child columns to help LLM understand local positioning
                    if (level > 0 && cols.Count > 1)
                    {
                        var siblings = new List<string>();
                        for (int j = 0; j < cols.Count; j++)
                        {
                            if (j != i) // Don't include self
                            {
                                // A sibling is named by its Field, then by its Type, and by
                                // "unknown" when both are missing.
                                var siblingField = !string.IsNullOrEmpty(cols[j].Field) ? cols[j].Field : cols[j].Type ?? "unknown";
                                siblings.Add($"pos {j + 1}: {siblingField}");
                            }
                        }
                        if (siblings.Count > 0)
                        {
                            siblingInfo = ", Siblings: [" + string.Join(", ", siblings) + "]";
                        }
                    }

                    descriptions.Add($"{columnType}Column {currentPath}: ID='{column.Id}'{fieldInfo}, Type='{column.Type}'{currentPositionInfo}{parentInfo}{siblingInfo}");
                }
            }
        }
    }
}
