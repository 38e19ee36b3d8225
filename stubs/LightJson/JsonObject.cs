// Stand-in for LightJson.JsonObject (LightJson library): named JSON values, enumerated in insertion order.
using System;
using System.Collections;
using System.Collections.Generic;
using LightJson.Serialization;

namespace LightJson
{
    /// <summary>A JSON object. Reading a missing key gives <see cref="JsonValue.Null"/>.</summary>
    public sealed class JsonObject : IEnumerable<KeyValuePair<string, JsonValue>>
    {
        private readonly Dictionary<string, JsonValue> properties = new Dictionary<string, JsonValue>();

        public int Count => properties.Count;

        /// <summary>The value under key, or JSON null when absent; setting adds or replaces.</summary>
        public JsonValue this[string key]
        {
            get => properties.TryGetValue(key, out JsonValue value) ? value : JsonValue.Null;
            set => properties[key] = value;
        }

        /// <summary>Adds a new key; throws if the key exists.</summary>
        public JsonObject Add(string key, JsonValue value)
        {
            properties.Add(key, value);
            return this;
        }

        /// <summary>Whether the key was removed.</summary>
        public bool Remove(string key) => properties.Remove(key);

        public bool ContainsKey(string key) => properties.ContainsKey(key);

        /// <summary>The value under key converted to T, or defaultValue when the key is absent or null.</summary>
        public T Get<T>(string key, T defaultValue)
        {
            if (!properties.TryGetValue(key, out JsonValue value) || value.IsNull)
            {
                return defaultValue;
            }
            object result = typeof(T) == typeof(string) ? value.AsString
                : typeof(T) == typeof(int) ? value.AsInteger
                : typeof(T) == typeof(double) ? value.AsNumber
                : typeof(T) == typeof(float) ? (float)value.AsNumber
                : typeof(T) == typeof(bool) ? value.AsBoolean
                : typeof(T) == typeof(JsonObject) ? value.AsJsonObject
                : typeof(T) == typeof(JsonArray) ? value.AsJsonArray
                : typeof(T) == typeof(JsonValue) ? value
                : throw new NotSupportedException($"JsonObject.Get does not convert to {typeof(T).Name}.");
            return (T)result;
        }

        /// <summary>The string under key; throws when absent or not a string.</summary>
        public string GetStringOrThrow(string key)
        {
            JsonValue value = GetOrThrow(key);
            return value.IsString ? value.AsString : throw new InvalidOperationException($"Key \"{key}\" is {value.Type}, not a string.");
        }

        /// <summary>The array under key; throws when absent or not an array.</summary>
        public JsonArray GetJsonArrayOrThrow(string key)
        {
            JsonValue value = GetOrThrow(key);
            return value.AsJsonArray ?? throw new InvalidOperationException($"Key \"{key}\" is {value.Type}, not an array.");
        }

        private JsonValue GetOrThrow(string key) =>
            properties.TryGetValue(key, out JsonValue value) ? value : throw new KeyNotFoundException($"Missing required key \"{key}\".");

        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator() => properties.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => JsonWriter.Serialize(this, false);

        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);
    }
}
