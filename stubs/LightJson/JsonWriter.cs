// Stand-in for LightJson.Serialization.JsonWriter and JsonSerializationException (LightJson library):
// writes JSON values as compact or tab-indented text, invariant culture, round-trip numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace LightJson.Serialization
{
    /// <summary>Thrown when a value cannot be written as JSON (NaN or infinite numbers, cyclic containers).</summary>
    public sealed class JsonSerializationException : Exception
    {
        public enum ErrorType
        {
            Unknown = 0,
            InvalidNumber,
            InvalidValueType,
            CircularReference,
        }

        public ErrorType Type { get; }

        public JsonSerializationException() : this(ErrorType.Unknown) { }

        public JsonSerializationException(ErrorType type) : this(type switch
        {
            ErrorType.InvalidNumber => "The value is NaN or infinite, which JSON cannot represent.",
            ErrorType.InvalidValueType => "The value type cannot be serialized.",
            ErrorType.CircularReference => "The value contains a circular reference.",
            _ => "An error occurred during serialization.",
        }, type) { }

        public JsonSerializationException(string message, ErrorType type) : base(message)
        {
            Type = type;
        }
    }

    /// <summary>Writes <see cref="JsonValue"/>s as JSON text.</summary>
    public sealed class JsonWriter
    {
        private readonly StringWriter writer;
        private readonly bool pretty;
        private readonly HashSet<object> open = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private int depth;

        private JsonWriter(bool pretty)
        {
            writer = new StringWriter(CultureInfo.InvariantCulture);
            this.pretty = pretty;
        }

        /// <summary>Serializes a value to compact JSON text.</summary>
        public static string Serialize(JsonValue value) => Serialize(value, false);

        /// <summary>Serializes a value to JSON text, tab-indented when pretty.</summary>
        public static string Serialize(JsonValue value, bool pretty)
        {
            var writer = new JsonWriter(pretty);
            writer.WriteValue(value);
            return writer.writer.ToString();
        }

        private void WriteValue(JsonValue value)
        {
            switch (value.Type)
            {
                case JsonValueType.Null:
                    writer.Write("null");
                    break;
                case JsonValueType.Boolean:
                    writer.Write(value.AsBoolean ? "true" : "false");
                    break;
                case JsonValueType.Number:
                    double number = value.AsNumber;
                    if (double.IsNaN(number) || double.IsInfinity(number))
                    {
                        throw new JsonSerializationException(JsonSerializationException.ErrorType.InvalidNumber);
                    }
                    writer.Write(number.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case JsonValueType.String:
                    WriteString(value.AsString);
                    break;
                case JsonValueType.Object:
                    JsonObject obj = value.AsJsonObject;
                    Open(obj, '{');
                    bool firstMember = true;
                    foreach (KeyValuePair<string, JsonValue> pair in obj)
                    {
                        Separate(ref firstMember);
                        WriteString(pair.Key);
                        writer.Write(pretty ? ": " : ":");
                        WriteValue(pair.Value);
                    }
                    Close(obj, '}', obj.Count);
                    break;
                case JsonValueType.Array:
                    JsonArray array = value.AsJsonArray;
                    Open(array, '[');
                    bool firstItem = true;
                    foreach (JsonValue item in array)
                    {
                        Separate(ref firstItem);
                        WriteValue(item);
                    }
                    Close(array, ']', array.Count);
                    break;
            }
        }

        private void Open(object container, char bracket)
        {
            if (!open.Add(container))
            {
                throw new JsonSerializationException(JsonSerializationException.ErrorType.CircularReference);
            }
            writer.Write(bracket);
            depth++;
        }

        private void Separate(ref bool first)
        {
            if (!first)
            {
                writer.Write(',');
            }
            first = false;
            NewLine();
        }

        private void Close(object container, char bracket, int count)
        {
            open.Remove(container);
            depth--;
            if (count > 0)
            {
                NewLine();
            }
            writer.Write(bracket);
        }

        private void NewLine()
        {
            if (pretty)
            {
                writer.Write('\n');
                writer.Write(new string('\t', depth));
            }
        }

        private void WriteString(string text)
        {
            var builder = new StringBuilder(text.Length + 2);
            builder.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ' || c == '\u2028' || c == '\u2029')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
            writer.Write(builder.ToString());
        }
    }
}
