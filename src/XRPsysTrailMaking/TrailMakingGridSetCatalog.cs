using System.Collections.Generic;
using System.Linq;
using LightJson;
using UnityEngine;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// The grid sets a trail-making stage can name, read from the resource
    /// "XRPsysTrailMaking/GridSets": a JSON array of objects with a "label" and the "nodes" of the
    /// trail in order, each a "label" and its grid cell ("x" right, "y" up from the centre).
    /// </summary>
    public static class TrailMakingGridSetCatalog
    {
        private static JsonArray Sets()
        {
            TextAsset asset = Resources.Load<TextAsset>("XRPsysTrailMaking/GridSets");
            return asset == null ? new JsonArray() : JsonValue.Parse(asset.text).AsJsonArray;
        }

        public static IEnumerable<string> GetSetLabels()
        {
            return Sets().Select(set => set["label"].AsString).ToList();
        }

        /// <summary>
        /// The nodes of the set with that label, in trail order; none for an unknown label.
        /// </summary>
        public static List<(string label, int x, int y)> GetNodes(string setLabel)
        {
            JsonValue set = Sets().FirstOrDefault(s => s["label"].AsString == setLabel);
            return set.IsJsonObject
                ? set["nodes"].AsJsonArray.Select(n => (n["label"].AsString, n["x"].AsInteger, n["y"].AsInteger)).ToList()
                : new List<(string, int, int)>();
        }
    }
}
