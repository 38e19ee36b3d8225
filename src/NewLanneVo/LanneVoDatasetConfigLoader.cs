/*
 * Turns the trial JSON array into LanneVoDatasetItem objects, one per element in array order. An
 * item's list position is the index that fixed-trial strings refer to.
 */
using System.Collections.Generic;
using NewMuri;
using LightJson;

namespace NewLanneVo
{
    public class LanneVoDatasetConfigLoader : DatasetConfigLoader
    {
        public List<LanneVoDatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            // A null array leaves Items as it was, with no new list.
            if (json == null) { return; }
            Items = new List<LanneVoDatasetItem>();
            foreach(JsonValue jsonItem in json) {
                // JSON keys map to fields: "lt"/"rt" to the stimuli, "r1"/"r2" to the responses
                // and "ans" to correct.
                Items.Add(new LanneVoDatasetItem {
                    trialN = (int)jsonItem["TrialN"],
                    stimLeft = (string)jsonItem["lt"],
                    stimRight = (string)jsonItem["rt"],
                    resp1 = (string)jsonItem["r1"],
                    resp2 = (string)jsonItem["r2"],
                    correct = (int)jsonItem["ans"],
                    trialType = (string)jsonItem["type"],
                    trialSwitch = (string)jsonItem["TrialSwitch"]
                });
            }
        }
    }
}
