// Stand-in for LightJson.JsonValue and LightJson.JsonValueType (LightJson library): a JSON value
// (null, boolean, number, string, object or array) with the conversions and accessors the project calls.
using System;
using System.Globalization;
using LightJson.Serialization;

namespace LightJson
{
    /// <summary>The kind of value a <see cref="JsonValue"/> holds.</summary>
    public enum JsonValueType
    {
        Null = 0,
        Boolean,
        Number,
        String,
        Object,
        Array,
    }

    /// <summary>A JSON value. The default value is JSON null.</summary>
    public readonly struct JsonValue : IEquatable<JsonValue>
    {
        private readonly JsonValueType type;
        private readonly double number;
        private readonly object reference;

        /// <summary>JSON null.</summary>
        public static readonly JsonValue Null = default;

        private JsonValue(JsonValueType type, double number, object reference)
        {
            this.type = reference == null && type != JsonValueType.Boolean && type != JsonValueType.Number ? JsonValueType.Null : type;
            this.number = number;
            this.reference = reference;
        }

        public JsonValue(bool? value) : this(value.HasValue ? JsonValueType.Boolean : JsonValueType.Null, value == true ? 1 : 0, null) { }

        public JsonValue(double? value) : this(value.HasValue ? JsonValueType.Number : JsonValueType.Null, value ?? 0, null) { }

        public JsonValue(string value) : this(JsonValueType.String, 0, value) { }

        public JsonValue(JsonObject value) : this(JsonValueType.Object, 0, value) { }

        public JsonValue(JsonArray value) : this(JsonValueType.Array, 0, value) { }

        public JsonValueType Type => type;

        public bool IsNull => type == JsonValueType.Null;

        public bool IsBoolean => type == JsonValueType.Boolean;

        /// <summary>True for a number with no fraction that fits in an int.</summary>
        public bool IsInteger => type == JsonValueType.Number && number >= int.MinValue && number <= int.MaxValue && Math.Floor(number) == number;

        public bool IsNumber => type == JsonValueType.Number;

        public bool IsString => type == JsonValueType.String;

        public bool IsJsonObject => type == JsonValueType.Object;

        public bool IsJsonArray => type == JsonValueType.Array;

        /// <summary>Booleans as is; numbers true when non-zero; strings true when non-empty; objects and arrays true.</summary>
        public bool AsBoolean => type switch
        {
            JsonValueType.Boolean => number == 1,
            JsonValueType.Number => number != 0,
            JsonValueType.String => ((string)reference).Length != 0,
            JsonValueType.Object or JsonValueType.Array => true,
            _ => false,
        };

        /// <summary>The number (see <see cref="AsNumber"/>) truncated and clamped to the int range.</summary>
        public int AsInteger
        {
            get
            {
                double value = AsNumber;
                if (double.IsNaN(value))
                {
                    return 0;
                }
                if (value >= int.MaxValue)
                {
                    return int.MaxValue;
                }
                if (value <= int.MinValue)
                {
                    return int.MinValue;
                }
                return (int)value;
            }
        }

        /// <summary>Numbers as is; booleans 1 or 0; strings parsed (invariant culture) or 0; otherwise 0.</summary>
        public double AsNumber => type switch
        {
            JsonValueType.Number => number,
            JsonValueType.Boolean => number,
            JsonValueType.String => double.TryParse((string)reference, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed) ? parsed : 0,
            _ => 0,
        };

        /// <summary>Strings as is; booleans "true"/"false"; numbers in invariant text; otherwise null.</summary>
        public string AsString => type switch
        {
            JsonValueType.String => (string)reference,
            _ => null,
        };

        public JsonObject AsJsonObject => reference as JsonObject;

        public JsonArray AsJsonArray => reference as JsonArray;

        /// <summary>The string parsed as a date and time, or null when it is not one.</summary>
        public DateTime? AsDateTime => type == JsonValueType.String
            && DateTime.TryParse((string)reference, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime parsed)
                ? parsed : null;

        /// <summary>The object, or throws when the value is not an object.</summary>
        public JsonObject AsJsonObjectOrThrow()
        {
            return reference as JsonObject ?? throw new InvalidOperationException($"Expected a JSON object but found {type}.");
        }

        /// <summary>The member of an object value; throws when this is not an object.</summary>
        public JsonValue this[string key]
        {
            get => ObjectOrThrow()[key];
            set => ObjectOrThrow()[key] = value;
        }

        /// <summary>The element of an array value; throws when this is not an array.</summary>
        public JsonValue this[int index]
        {
            get => ArrayOrThrow()[index];
            set => ArrayOrThrow()[index] = value;
        }

        private JsonObject ObjectOrThrow() =>
            reference as JsonObject ?? throw new InvalidOperationException("This value does not represent a JsonObject.");

        private JsonArray ArrayOrThrow() =>
            reference as JsonArray ?? throw new InvalidOperationException("This value does not represent a JsonArray.");

        /// <summary>Parses JSON text.</summary>
        public static JsonValue Parse(string text) => JsonReader.Parse(text);

        /// <summary>The value as compact JSON text.</summary>
        public override string ToString() => JsonWriter.Serialize(this, false);

        /// <summary>The value as JSON text, indented when pretty.</summary>
        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);

        public bool Equals(JsonValue other)
        {
            if (type != other.type)
            {
                return false;
            }
            return type switch
            {
                JsonValueType.Null => true,
                JsonValueType.Boolean or JsonValueType.Number => number.Equals(other.number),
                JsonValueType.String => (string)reference == (string)other.reference,
                _ => ReferenceEquals(reference, other.reference),
            };
        }

        public override bool Equals(object obj) => obj == null ? IsNull : obj is JsonValue other && Equals(other);

        public override int GetHashCode() => type switch
        {
            JsonValueType.Null => 0,
            JsonValueType.Boolean or JsonValueType.Number => number.GetHashCode(),
            _ => reference.GetHashCode(),
        };

        public static bool operator ==(JsonValue a, JsonValue b) => a.Equals(b);

        public static bool operator !=(JsonValue a, JsonValue b) => !a.Equals(b);

        public static implicit operator JsonValue(bool? value) => new JsonValue(value);

        public static implicit operator JsonValue(double? value) => new JsonValue(value);

        public static implicit operator JsonValue(string value) => new JsonValue(value);

        public static implicit operator JsonValue(JsonObject value) => new JsonValue(value);

        public static implicit operator JsonValue(JsonArray value) => new JsonValue(value);

        /// <summary>A date is stored as its round-trip ("o") string.</summary>
        public static implicit operator JsonValue(DateTime? value) =>
            value.HasValue ? new JsonValue(value.Value.ToString("o", CultureInfo.InvariantCulture)) : Null;

        /// <summary>An integer number, else 0.</summary>
        public static implicit operator int(JsonValue value) => value.IsInteger ? (int)value.number : 0;

        public static implicit operator int?(JsonValue value) => value.IsNull ? null : (int)value;

        /// <summary>A boolean, else false.</summary>
        public static implicit operator bool(JsonValue value) => value.IsBoolean && value.number == 1;

        public static implicit operator bool?(JsonValue value) => value.IsNull ? null : (bool)value;

        /// <summary>A number, else NaN.</summary>
        public static implicit operator double(JsonValue value) => value.IsNumber ? value.number : double.NaN;

        public static implicit operator double?(JsonValue value) => value.IsNull ? null : (double)value;

        /// <summary>A number, else NaN.</summary>
        public static explicit operator float(JsonValue value) => (float)(double)value;

        /// <summary>A string or null; throws for other kinds.</summary>
        public static implicit operator string(JsonValue value)
        {
            if (value.IsString || value.IsNull)
            {
                return value.reference as string;
            }
            throw new InvalidCastException($"This value ({value.type}) does not represent a string.");
        }

        /// <summary>The object, else null.</summary>
        public static implicit operator JsonObject(JsonValue value) => value.reference as JsonObject;

        /// <summary>The array, else null.</summary>
        public static implicit operator JsonArray(JsonValue value) => value.reference as JsonArray;
    }
}
