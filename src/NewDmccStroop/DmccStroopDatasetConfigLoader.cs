using System.Collections.Generic;
using LightJson;
using NewMuri;

namespace NewDmccStroop
{
    /// <summary>
    /// Reads the trial file, a JSON array with one object per trial: condition, trialType (e.g.
    /// "congruent"), trialN, trialSwitch, the colour word stimLabel, its ink colour stimColor, the
    /// correctColor to answer and correct. Timing fields keep their defaults until the data source
    /// applies the timing config.
    /// </summary>
    public class DmccStroopDatasetConfigLoader : DatasetConfigLoader, IDmccStroopDatasetConfigLoader
    {
        public List<DmccStroopDatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            Items = new List<DmccStroopDatasetItem>();

            foreach (JsonValue trialJson in json)
            {
                Items.Add(new DmccStroopDatasetItem
                {
                    condition = (string)trialJson["condition"],
                    trialType = (string)trialJson["trialType"],
                    trialN = (int)trialJson["trialN"],
                    trialSwitch = (string)trialJson["trialSwitch"],
                    stimLabel = (string)trialJson["stimLabel"],
                    stimColor = (string)trialJson["stimColor"],
                    correctColor = (string)trialJson["correctColor"],
                    correct = (int)trialJson["correct"]
                });
            }
        }
    }
}
