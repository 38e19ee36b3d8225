using LightJson;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Base of the trial-file loaders. Load parses the JSON text (or, without text, the text asset)
    /// and hands a top-level array to ParseArray and a top-level object to ParseJson, which
    /// subclasses override to build their items. Load returns the loader itself.
    /// </summary>
    public class DatasetConfigLoader
    {
        public DatasetConfigLoader Load(TextAsset textAsset, string jsonText = null)
        {
            string text = jsonText ?? (textAsset != null ? textAsset.text : null);
            if (string.IsNullOrWhiteSpace(text))
            {
                Debug.LogError("[DatasetConfigLoader] Load - ERROR: no trial JSON to load\n");
                return this;
            }

            JsonValue json = JsonValue.Parse(text);
            if (json.IsJsonArray)
            {
                ParseArray(json.AsJsonArray);
            }
            else if (json.IsJsonObject)
            {
                ParseJson(json.AsJsonObject);
            }

            return this;
        }

        protected virtual void ParseJson(JsonObject json)
        {
        }

        protected virtual void ParseArray(JsonArray json)
        {
        }
    }
}
