// Stand-in for LightJson.Serialization.JsonReader, JsonParseException and TextPosition (LightJson library):
// a strict JSON parser that reports the line and column of the first error.
using System;
using System.Globalization;
using System.Text;

namespace LightJson.Serialization
{
    /// <summary>A zero-based line and column in the parsed text.</summary>
    public struct TextPosition
    {
        public long line;
        public long column;
    }

    /// <summary>Thrown when JSON text cannot be parsed.</summary>
    public sealed class JsonParseException : Exception
    {
        public enum ErrorType
        {
            Unknown = 0,
            IncompleteMessage,
            DuplicateObjectKeys,
            InvalidOrUnexpectedCharacter,
        }

        public ErrorType Type { get; }

        public TextPosition Position { get; }

        public JsonParseException() : this("An error occurred while parsing the JSON message.", ErrorType.Unknown, default) { }

        public JsonParseException(ErrorType type, TextPosition position) : this(DefaultMessage(type), type, position) { }

        public JsonParseException(string message, ErrorType type, TextPosition position)
            : base($"{message} (line {position.line + 1}, column {position.column + 1})")
        {
            Type = type;
            Position = position;
        }

        private static string DefaultMessage(ErrorType type) => type switch
        {
            ErrorType.IncompleteMessage => "The string ended before a value could be parsed.",
            ErrorType.DuplicateObjectKeys => "The parser found a duplicate key in an object.",
            ErrorType.InvalidOrUnexpectedCharacter => "The parser found an invalid or unexpected character.",
            _ => "An error occurred while parsing the JSON message.",
        };
    }

    /// <summary>Parses JSON text into <see cref="JsonValue"/>s.</summary>
    public sealed class JsonReader
    {
        private readonly string text;
        private int index;

        private JsonReader(string text)
        {
            this.text = text;
        }

        /// <summary>Parses one JSON value; only whitespace may follow it.</summary>
        public static JsonValue Parse(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            var reader = new JsonReader(text);
            reader.SkipWhitespace();
            if (reader.index < text.Length && text[reader.index] == '\uFEFF')
            {
                reader.index++;
            }
            JsonValue value = reader.ReadValue();
            reader.SkipWhitespace();
            if (reader.index < text.Length)
            {
                throw reader.Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
            }
            return value;
        }

        private JsonValue ReadValue()
        {
            SkipWhitespace();
            switch (Peek())
            {
                case '{':
                    return ReadObject();
                case '[':
                    return ReadArray();
                case '"':
                    return ReadString();
                case 't':
                    Expect("true");
                    return true;
                case 'f':
                    Expect("false");
                    return false;
                case 'n':
                    Expect("null");
                    return JsonValue.Null;
                case '-':
                case >= '0' and <= '9':
                    return ReadNumber();
                default:
                    throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
            }
        }

        private JsonObject ReadObject()
        {
            var result = new JsonObject();
            index++;
            SkipWhitespace();
            if (Peek() == '}')
            {
                index++;
                return result;
            }
            while (true)
            {
                SkipWhitespace();
                TextPosition keyPosition = Position(index);
                if (Peek() != '"')
                {
                    throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
                }
                string key = ReadString();
                if (result.ContainsKey(key))
                {
                    throw new JsonParseException(JsonParseException.ErrorType.DuplicateObjectKeys, keyPosition);
                }
                SkipWhitespace();
                Consume(':');
                result.Add(key, ReadValue());
                SkipWhitespace();
                if (Peek() == ',')
                {
                    index++;
                    continue;
                }
                Consume('}');
                return result;
            }
        }

        private JsonArray ReadArray()
        {
            var result = new JsonArray();
            index++;
            SkipWhitespace();
            if (Peek() == ']')
            {
                index++;
                return result;
            }
            while (true)
            {
                result.Add(ReadValue());
                SkipWhitespace();
                if (Peek() == ',')
                {
                    index++;
                    continue;
                }
                Consume(']');
                return result;
            }
        }

        private string ReadString()
        {
            index++;
            var builder = new StringBuilder();
            while (true)
            {
                char c = Peek();
                index++;
                if (c == '"')
                {
                    return builder.ToString();
                }
                if (c < ' ')
                {
                    index--;
                    throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
                }
                if (c != '\\')
                {
                    builder.Append(c);
                    continue;
                }
                char escape = Peek();
                index++;
                switch (escape)
                {
                    case '"': builder.Append('"'); break;
                    case '\\': builder.Append('\\'); break;
                    case '/': builder.Append('/'); break;
                    case 'b': builder.Append('\b'); break;
                    case 'f': builder.Append('\f'); break;
                    case 'n': builder.Append('\n'); break;
                    case 'r': builder.Append('\r'); break;
                    case 't': builder.Append('\t'); break;
                    case 'u':
                        int code = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            int digit = HexValue(Peek());
                            if (digit < 0)
                            {
                                throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
                            }
                            code = code * 16 + digit;
                            index++;
                        }
                        builder.Append((char)code);
                        break;
                    default:
                        index--;
                        throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
                }
            }
        }

        private JsonValue ReadNumber()
        {
            int start = index;
            if (Peek() == '-')
            {
                index++;
            }
            if (Peek() == '0')
            {
                index++;
            }
            else
            {
                ReadDigits();
            }
            if (index < text.Length && text[index] == '.')
            {
                index++;
                ReadDigits();
            }
            if (index < text.Length && (text[index] == 'e' || text[index] == 'E'))
            {
                index++;
                if (Peek() == '+' || Peek() == '-')
                {
                    index++;
                }
                ReadDigits();
            }
            return double.Parse(text.AsSpan(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void ReadDigits()
        {
            if (!char.IsAsciiDigit(Peek()))
            {
                throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
            }
            while (index < text.Length && char.IsAsciiDigit(text[index]))
            {
                index++;
            }
        }

        private static int HexValue(char c) => c switch
        {
            >= '0' and <= '9' => c - '0',
            >= 'a' and <= 'f' => c - 'a' + 10,
            >= 'A' and <= 'F' => c - 'A' + 10,
            _ => -1,
        };

        private void Expect(string word)
        {
            foreach (char c in word)
            {
                Consume(c);
            }
        }

        private void Consume(char expected)
        {
            if (Peek() != expected)
            {
                throw Error(JsonParseException.ErrorType.InvalidOrUnexpectedCharacter);
            }
            index++;
        }

        /// <summary>The current character; throws an incomplete-message error at the end of the text.</summary>
        private char Peek()
        {
            if (index >= text.Length)
            {
                throw Error(JsonParseException.ErrorType.IncompleteMessage);
            }
            return text[index];
        }

        private void SkipWhitespace()
        {
            while (index < text.Length && (text[index] == ' ' || text[index] == '\t' || text[index] == '\n' || text[index] == '\r'))
            {
                index++;
            }
        }

        private JsonParseException Error(JsonParseException.ErrorType type) => new JsonParseException(type, Position(index));

        private TextPosition Position(int at)
        {
            var position = new TextPosition();
            for (int i = 0; i < at && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    position.line++;
                    position.column = 0;
                }
                else
                {
                    position.column++;
                }
            }
            return position;
        }
    }
}
