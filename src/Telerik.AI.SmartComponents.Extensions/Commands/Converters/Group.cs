/*
 * Carries a field name and direction string for grouping and copies both, unchanged, into a
 * caller-supplied dictionary that Serialize also returns.
 */
using System.Collections.Generic;

namespace Telerik.AI.SmartComponents.Extensions;

public class Group
{
    public string Field { get; set; } = string.Empty;
    public string Dir { get; set; } = string.Empty;

    public Group()
    {
    }

    public Group(string field, string dir)
    {
        Field = field;
        Dir = dir;
    }

    public IDictionary<string, object> Serialize(IDictionary<string, object> json)
    {
        json["field"] = Field;
        json["dir"] = Dir;

        return json;
    }
}
