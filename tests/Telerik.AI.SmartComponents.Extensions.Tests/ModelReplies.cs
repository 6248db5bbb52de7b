using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.AI;

namespace Telerik.AI.SmartComponents.Extensions.Tests;

/// <summary>Builds a chat model's reply as a real client hands it on: tool calls with JsonElement arguments.</summary>
internal static class ModelReplies
{
    /// <summary>
    /// Each argument value is a JsonElement, not a string or number, so the extractor is exercised
    /// on the shapes a real client produces. Call ids are call0, call1, and so on, so each is
    /// unique.
    /// </summary>
    internal static ChatResponse ToolCalls(params (string Name, string Arguments)[] calls) =>
        new(new ChatMessage(ChatRole.Assistant, calls
            .Select((call, index) => (AIContent)new FunctionCallContent(
                $"call{index}", call.Name, JsonSerializer.Deserialize<Dictionary<string, object?>>(call.Arguments)))
            .ToList()));
}
