using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Converters
{
    /// <summary>
    /// Handles JSON serialization and deserialization of enum types, converting enum values to lowercase.
    /// </summary>
    /// <typeparam name="T">The enum type to convert.</typeparam>
    public class LowercaseEnumConverter<T> : JsonConverter<T> where T : struct, Enum
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // GetString throws InvalidOperationException on a non-string token such as a number. A
            // JSON null gives null and is rejected just below.
            var value = reader.GetString();
            if (string.IsNullOrEmpty(value))
                throw new JsonException($"Cannot convert null or empty string to {typeof(T).Name}");

            // Parsing ignores case, so "OR", "Or" and "or" all read back. Enum.TryParse also
            // accepts numeric strings such as "1".
            if (Enum.TryParse<T>(value, ignoreCase: true, out var result))
                return result;

            throw new JsonException($"Unable to convert \"{value}\" to enum {typeof(T).Name}");
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            // Output is always lowercase, for example Or becomes "or". Invariant casing keeps it
            // culture-independent.
            writer.WriteStringValue(value.ToString().ToLowerInvariant());
        }
    }
}
