/*
 * Turns a parsed JSON array into trial items, one per element in array order; an item's position
 * in Items is the index fixedTrials strings refer to.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;


namespace DalbeVia
{
    public class DalbeViaDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DalbeViaDatasetItem> Items { get; set; }

        protected override void ParseArray(LightJson.JsonArray json)
        {
            // A null array leaves Items as it was, possibly null.
            if (json == null)
                return;

            Items = new List<DalbeViaDatasetItem>();
            foreach (var token in json)
            {
                // The 'ans' value becomes the correct response index the evaluator compares
                // against.
                Items.Add(new DalbeViaDatasetItem()
                {
                    trialN = (int)token["TrialN"],
                    stim = (string)token["stim"],
                    resp1 = (string)token["r1"],
                    resp2 = (string)token["r2"],
                    correct = (int)token["ans"],
                    type = (string)token["type"],
                    trialSwitch = (string)token["TrialSwitch"]
                });
            }
        }
    }
}
