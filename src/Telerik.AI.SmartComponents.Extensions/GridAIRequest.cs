/*
 * Holds an incoming grid AI request bound from JSON: the grid's column metadata, a role string and
 * a list of typed content parts. ToChatMessage maps the role to a ChatRole and copies into
 * TextContent items only the parts whose $type is text; all other parts are dropped. GridAIColumn
 * can nest through its own Columns list.
 */
using Microsoft.Extensions.AI;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents a request for AI assistance with grid operations, encapsulating the chat message.
    /// </summary>
    public class GridAIRequest
    {
        [JsonPropertyName("columns")]
        public List<GridAIColumn> Columns { get; set; } = new List<GridAIColumn>();


        [JsonPropertyName("role")]
        public string Role { get; set; } = "user";


        [JsonPropertyName("contents")]
        public List<GridAIRequestContent> Contents { get; set; } = new List<GridAIRequestContent>();

        /// <summary>
        /// Converts the GridAIRequest to a ChatMessage suitable for processing by language models.
        /// </summary>
        /// <returns>A ChatMessage object containing the appropriate role and message content.</returns>
        public ChatMessage ToChatMessage()
        {
            // Role must not be null here. A JSON null for role would make ToLowerInvariant throw
            // NullReferenceException.
            var normalizedRole = this.Role.ToLowerInvariant();

            // The four known roles are matched case-insensitively. An unknown role such as
            // "Critic" is not rejected; it becomes a custom ChatRole named "critic".
            ChatRole chatRole = normalizedRole switch
            {
                "user" => ChatRole.User,
                "system" => ChatRole.System,
                "assistant" => ChatRole.Assistant,
                "tool" => ChatRole.Tool,
                _ => new ChatRole(normalizedRole)
            };

            var message = new ChatMessage(chatRole, new List<AIContent>());

            foreach (var content in this.Contents)
            {
                // This comparison is case-sensitive, so a part whose $type is "Text" is skipped.
                if (content.Type == "text")
                {
                    message.Contents.Add(new TextContent(content.Text));
                }
            }
            return message;
        }
    }

    public class GridAIRequestContent
    {
        [JsonPropertyName("$type")]
        public string Type { get; set; } = "text";

        [JsonPropertyName("text")]
        public string Text { get; set; } = string.Empty;
    }

    public class GridAIColumn
    {
        [JsonPropertyName("id")]
        public string? Id { get; set; }

        [JsonPropertyName("field")]
        public string? Field { get; set; }

        [JsonPropertyName("header")]
        public string? Header { get; set; }

        [JsonPropertyName("type")]
        public string? Type { get; set; }

        [JsonPropertyName("values")]
        public string[]? Values { get; set; }

        /// <summary>
        /// Child columns, used for nested column layouts; this is null when the JSON omits it.
        /// </summary>
        [JsonPropertyName("columns")]
        public List<GridAIColumn>? Columns { get; set; }

    }
}
