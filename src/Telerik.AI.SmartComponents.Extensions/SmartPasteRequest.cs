using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents a form field used in smart paste operations.
    /// </summary>
    public class SmartPasteFormField
    {
        public string Field { get; set; }
        public string Description { get; set; }
        public string[] AllowedValues { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Represents a smart paste request with the form fields and the pasted content.
    /// </summary>
    public class SmartPasteRequest
    {
        public SmartPasteFormField[] FormFields { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// Extension methods for <see cref="SmartPasteRequest"/> to facilitate the conversion
    /// of a smart paste request into chat messages.
    /// </summary>
    public static class SmartPasteRequestExtensions
    {
        /// <summary>
        /// Converts the content and form fields of a <see cref="SmartPasteRequest"/>
        /// into chat messages suitable for chat-based AI models.
        /// </summary>
        /// <param name="request">The <see cref="SmartPasteRequest"/> instance containing the content and form fields.</param>
        /// <returns>The system and user chat messages.</returns>
        public static List<Microsoft.Extensions.AI.ChatMessage> GetChatMessages(this SmartPasteRequest request)
        {
            // The date uses the invariant long-date pattern "D", so the text does not depend on
            // the server's culture. It is today's local date, with no time of day.
            var systemMessage = $@"
            Current date: {DateTime.Today.ToString("D", System.Globalization.CultureInfo.InvariantCulture)}
            
            Respond with a JSON object with ONLY the following keys. For each key, infer a value from USER_DATA:
            
            {ToFieldOutputExamples(request.FormFields)}
            
            Do not explain how the values were determined.
            For fields without any corresponding information in USER_DATA, use the value null.

            1. Multiple Values: Join multiple values into a single string separated by a comma and a space (e.g., ""item1, item2"").
            2. Time values Handling: Convert single time values to a full technically valid datetime.
            3. Strict Output: The response must contain only the JSON object, ready for direct programmatic parsing.
            4. Date Values: If the values are in a valid date format, return an ISO 8601 datetime with an explicit timezone, ideally UTC (Z).
            Return ONLY a raw JSON string. Do not include markdown formatting, backticks (```), or any conversational text.";

            // The pasted content is inserted verbatim after the USER_DATA label that the system
            // message refers to.
            var userMessage = $@"
            USER_DATA: {request.Content}
            ";

            return new List<Microsoft.Extensions.AI.ChatMessage>()
            {
                new Microsoft.Extensions.AI.ChatMessage(Microsoft.Extensions.AI.ChatRole.System, systemMessage),
                new Microsoft.Extensions.AI.ChatMessage(Microsoft.Extensions.AI.ChatRole.User, userMessage)
            };


        }

        private static string ToFieldOutputExamples(SmartPasteFormField[] fields)
        {
            var builder = new System.Text.StringBuilder();
            builder.AppendLine("{");

            // first suppresses the comma before the first entry, so commas appear only between
            // fields. Each comma also ends the previous entry's line.
            bool first = true;
            foreach (var field in fields)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    builder.AppendLine(",");
                }
                builder.Append($"  \"{field.Field}\": /* ");
                if (!string.IsNullOrEmpty(field.Description))
                {
                    builder.Append($"{field.Description}");
                }
                // Allowed values take precedence: Type is written only when there are none, so a
                // field that has both shows only its choices.
                if (field.AllowedValues is not null && field.AllowedValues.Length > 0)
                {
                    builder.Append($" (multiple choice, with allowed values: ");

                    bool firstValue = true;
                    foreach (var allowedValue in field.AllowedValues)
                    {
                        if (firstValue)
                        {
                            firstValue = false;
                        }
                        else
                        {
                            builder.Append(",");
                        }
                        builder.Append($"\"{allowedValue}\"");
                    }
                    builder.Append(")");
                }
                else
                {
                    // A null Type produces " of type " followed by nothing, because interpolating
                    // null yields an empty string.
                    builder.Append($" of type {field.Type}");
                }
                builder.Append(" */");
            }

            // The loop never ends the last entry with a newline, so this call ends that line
            // before the closing brace.
            builder.AppendLine();
            builder.AppendLine("}");

            return builder.ToString();
        }
    }
}
