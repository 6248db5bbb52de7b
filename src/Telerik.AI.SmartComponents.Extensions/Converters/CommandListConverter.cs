using Telerik.AI.SmartComponents.Extensions.Commands;
using Telerik.AI.SmartComponents.Extensions.Commands.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Converters
{
    /// <summary>
    /// Handles JSON serialization and deserialization of command collections.
    /// Supports polymorphic command types through a "type" discriminator property.
    /// </summary>
    public class CommandListConverter : JsonConverter<List<ICommand>>
    {
        /// <summary>
        /// Reads a JSON array and converts it into a list of command objects.
        /// </summary>
        /// <remarks>
        /// The method expects the JSON object to contain a "type" property that identifies
        /// the specific command type. Each command can have different sets of properties that will
        /// be deserialized into the appropriate command class.
        /// </remarks>
        /// <param name="reader">The JSON reader to read from.</param>
        /// <param name="typeToConvert">The type to convert to.</param>
        /// <param name="options">Serializer options.</param>
        /// <returns>List of deserialized commands.</returns>
        /// <exception cref="JsonException">Thrown when the JSON is malformed or contains unknown command types.</exception>
        public override List<ICommand> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var result = new List<ICommand>();

            // The reader must sit on the array's opening token. Any other token is rejected rather
            // than read as an empty list.
            if (reader.TokenType != JsonTokenType.StartArray)
            {
                throw new JsonException("Expected start of array");
            }

            // Each Read moves to the next element's first token. ParseValue then consumes the
            // whole element and leaves the reader on its last token, so the next Read moves on. An
            // empty array returns an empty list.
            while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
            {
                // The element is buffered so that "type" can be inspected before the concrete
                // class is chosen. Disposing the document returns its pooled memory.
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                {
                    JsonElement root = doc.RootElement;

                    // The property name is matched case-sensitively. A non-object element such as
                    // a number makes TryGetProperty throw InvalidOperationException, not
                    // JsonException.
                    if (!root.TryGetProperty("type", out JsonElement typeElement))
                    {
                        throw new JsonException("Missing 'type' property in Command JSON");
                    }

                    // A non-string "type" makes GetString throw InvalidOperationException. A JSON
                    // null gives null, which falls to the unknown-type case.
                    string type = typeElement.GetString();
                    // Each case must equal the string its class passes to CommandBase, compared
                    // case-sensitively. A new command needs a case here. The element is re-read
                    // with the same options, and CommandType comes from the class constructor, not
                    // from the JSON.
                    ICommand command = type switch
                    {
                        "GridSort" => JsonSerializer.Deserialize<GridSortCommand>(root.GetRawText(), options),
                        "GridFilter" => JsonSerializer.Deserialize<GridFilterCommand>(root.GetRawText(), options),
                        "GridGroup" => JsonSerializer.Deserialize<GridGroupCommand>(root.GetRawText(), options),
                        "GridHighlight" => JsonSerializer.Deserialize<GridHighlightCommand>(root.GetRawText(), options),
                        "GridClearFilter" => JsonSerializer.Deserialize<GridClearFilterCommand>(root.GetRawText(), options),
                        "GridClearSort" => JsonSerializer.Deserialize<GridClearSortCommand>(root.GetRawText(), options),
                        "GridClearGroup" => JsonSerializer.Deserialize<GridClearGroupCommand>(root.GetRawText(), options),
                        "GridClearHighlight" => JsonSerializer.Deserialize<GridClearHighlightCommand>(root.GetRawText(), options),
                        "GridSelect" => JsonSerializer.Deserialize<GridSelectCommand>(root.GetRawText(), options),
                        "GridClearSelect" => JsonSerializer.Deserialize<GridClearSelectCommand>(root.GetRawText(), options),
                        "GridPage" => JsonSerializer.Deserialize<GridPageCommand>(root.GetRawText(), options),
                        "GridPageSize" => JsonSerializer.Deserialize<GridPageSizeCommand>(root.GetRawText(), options),
                        "GridColumnReorder" => JsonSerializer.Deserialize<GridColumnReorderCommand>(root.GetRawText(), options),
                        "GridColumnResize" => JsonSerializer.Deserialize<GridColumnResizeCommand>(root.GetRawText(), options),
                        "GridColumnLock" => JsonSerializer.Deserialize<GridColumnLockCommand>(root.GetRawText(), options),
                        "GridColumnUnlock" => JsonSerializer.Deserialize<GridColumnUnlockCommand>(root.GetRawText(), options),
                        "GridColumnShow" => JsonSerializer.Deserialize<GridColumnShowCommand>(root.GetRawText(), options),
                        "GridColumnHide" => JsonSerializer.Deserialize<GridColumnHideCommand>(root.GetRawText(), options),
                        "GridExportExcel" => JsonSerializer.Deserialize<GridExportExcelCommand>(root.GetRawText(), options),
                        "GridExportPDF" => JsonSerializer.Deserialize<GridExportPDFCommand>(root.GetRawText(), options),
                        "GridExportCSV" => JsonSerializer.Deserialize<GridExportCSVCommand>(root.GetRawText(), options),
                        _ => throw new JsonException($"Unknown command type: {type}")
                    };

                    // Null results are skipped, so the list never holds null entries.
                    if (command != null)
                    {
                        result.Add(command);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes a list of command objects to JSON.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, List<ICommand> value, JsonSerializerOptions options)
        {
            writer.WriteStartArray();

            foreach (var command in value)
            {
                // Passing the runtime type writes the concrete class's properties. With the
                // declared ICommand type, only ICommand's members would be written.
                JsonSerializer.Serialize(writer, command, command.GetType(), options);
            }

            writer.WriteEndArray();
        }
    }
}
