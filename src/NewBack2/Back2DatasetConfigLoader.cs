/*
 * Turns a parsed JSON array into Back2DatasetItem objects, one per element. Each field is read by
 * name and converted through LightJson's implicit conversions. The resulting Items list is what
 * Back2Dataset draws its trials from.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;
using UnityEngine;

namespace NewBack2
{
    public class Back2DatasetConfigLoader : DatasetConfigLoader
    {
        public List<Back2DatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            // A null array leaves Items as it was, which is null if nothing was parsed before.
            if (json == null)
            {
                return;
            }

            // Each call replaces Items with a fresh list rather than appending to it.
            Items = new List<Back2DatasetItem>();
            foreach(JsonValue item in json)
            {
                Debug.Log(string.Format("correctResponse: {0}\n", item["correctResponse"]));
                Items.Add(new Back2DatasetItem()
                {
                    cue = item["cue"],
                    category = item["category"],
                    probe = item["probe"],
                    task = item["task"],
                    responseTyp = item["responseTyp"],
                    sceneItemMemory = item["sceneItemMemory"],
                    faceItemMemory = item["faceItemMemory"],
                    responseLevel = item["responseLevel"],
                    inputGateSwitch = item["inputGateSwitch"],
                    outputGateSwitch = item["outputGateSwitch"],
                    responseSwitch = item["responseSwitch"],
                    correctResponse = item["correctResponse"],
                });
            }
        }
    }
}
