using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace RDK
{
    /// <summary>
    /// Stage migrations of the motion algorithm choice.
    /// </summary>
    public static class RdkMotionAlgorithmMigrations
    {
        /// <summary>
        /// Version 1 stored the motion algorithm's parameters as plain numbers; version 2 stores
        /// each as a value source. Every number in the stage's "Motion Algorithm" object becomes a
        /// fixed value source of that value; anything else is left as it is.
        /// </summary>
        public static void WrapMotionAlgorithmFieldsAsFixedValueSources(JsonObject stage)
        {
            if (!stage.ContainsKey("Motion Algorithm") || !stage["Motion Algorithm"].IsJsonObject)
            {
                return;
            }
            JsonObject option = stage["Motion Algorithm"].AsJsonObject;
            List<KeyValuePair<string, JsonValue>> numbers = option.Where(x => x.Value.IsNumber).ToList();
            foreach (KeyValuePair<string, JsonValue> field in numbers)
            {
                option[field.Key] = new JsonObject { ["Type"] = "FixedValueSource", ["Value"] = field.Value };
            }
        }
    }
}
