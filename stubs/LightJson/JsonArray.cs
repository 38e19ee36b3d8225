// Stand-in for LightJson.JsonArray (LightJson library): an ordered list of JSON values.
using System.Collections;
using System.Collections.Generic;
using LightJson.Serialization;

namespace LightJson
{
    /// <summary>A JSON array. Reading past the end gives <see cref="JsonValue.Null"/>.</summary>
    public sealed class JsonArray : IEnumerable<JsonValue>
    {
        private readonly List<JsonValue> items = new List<JsonValue>();

        public JsonArray() { }

        public JsonArray(params JsonValue[] values)
        {
            items.AddRange(values);
        }

        public JsonArray(IEnumerable<JsonValue> values)
        {
            items.AddRange(values);
        }

        public int Count => items.Count;

        /// <summary>The element at index, or JSON null when out of range; setting replaces it.</summary>
        public JsonValue this[int index]
        {
            get => index >= 0 && index < items.Count ? items[index] : JsonValue.Null;
            set => items[index] = value;
        }

        public JsonArray Add(JsonValue value)
        {
            items.Add(value);
            return this;
        }

        public IEnumerator<JsonValue> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => JsonWriter.Serialize(this, false);

        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);
    }
}
