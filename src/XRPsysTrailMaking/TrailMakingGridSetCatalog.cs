using System.Collections.Generic;
using System.Linq;
using LightJson;
using UnityEngine;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// The grid sets a trail-making stage can name, read from the resource
    /// "XRPsysTrailMaking/GridSets" (a JSON array of objects with a "label").
    /// </summary>
    public static class TrailMakingGridSetCatalog
    {
        public static IEnumerable<string> GetSetLabels()
        {
            TextAsset asset = Resources.Load<TextAsset>("XRPsysTrailMaking/GridSets");
            if (asset == null)
            {
                return Enumerable.Empty<string>();
            }
            return JsonValue.Parse(asset.text).AsJsonArray.Select(set => set["label"].AsString).ToList();
        }
    }
}
