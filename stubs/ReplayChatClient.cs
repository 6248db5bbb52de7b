// Stand-in for a chat model service (no model can be reached on this machine): it replays the reply it was built with.
// With tools in the ChatOptions, the reply is a JSON array of tool calls, [{"name": "...", "arguments": {...}}];
// without tools, the reply text is the answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.AI;

namespace Telerik.AI.SmartComponents.Example;

public sealed class ReplayChatClient(string reply) : IChatClient
{
    private sealed record ToolCall(string Name, Dictionary<string, object?>? Arguments);

    public Task<ChatResponse> GetResponseAsync(IEnumerable<ChatMessage> messages, ChatOptions? options = null, CancellationToken cancellationToken = default)
    {
        if (options?.Tools is not { Count: > 0 } tools)
        {
            return Task.FromResult(new ChatResponse(new ChatMessage(ChatRole.Assistant, reply)));
        }

        var calls = JsonSerializer.Deserialize<List<ToolCall>>(reply, JsonSerializerOptions.Web) ?? [];
        var contents = new List<AIContent>();
        foreach (var call in calls)
        {
            if (!tools.Any(tool => tool.Name == call.Name))
            {
                throw new InvalidOperationException($"The model called the tool '{call.Name}', which was not offered.");
            }

            contents.Add(new FunctionCallContent($"call{contents.Count + 1}", call.Name, call.Arguments));
        }

        return Task.FromResult(new ChatResponse(new ChatMessage(ChatRole.Assistant, contents)));
    }

    public IAsyncEnumerable<ChatResponseUpdate> GetStreamingResponseAsync(IEnumerable<ChatMessage> messages, ChatOptions? options = null, CancellationToken cancellationToken = default)
        => throw new NotSupportedException("The stand-in chat model does not stream.");

    public object? GetService(Type serviceType, object? serviceKey = null) => null;

    public void Dispose()
    {
    }
}
