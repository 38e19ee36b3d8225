using System.Collections.Generic;
using LightJson;
using NewMuri;

namespace NewVelveTor
{
    /// <summary>
    /// Reads the Stroop-squared trial file: a JSON array of
    /// {TrialN, stim, stimColor, r1, r1Color, r2, r2Color, ans, type}, one object per trial, in
    /// file order.
    /// </summary>
    public class VelveTorDatasetConfigLoader : DatasetConfigLoader
    {
        public List<VelveTorDatasetItem> Items { get; set; }

        /// <summary>
        /// A null array leaves Items null.
        /// </summary>
        protected override void ParseArray(JsonArray json)
        {
            if (json == null)
            {
                return;
            }

            Items = new List<VelveTorDatasetItem>();
            foreach (JsonValue jsonItem in json)
            {
                Items.Add(new VelveTorDatasetItem
                {
                    trialN = (int)jsonItem["TrialN"],
                    stimWord = (string)jsonItem["stim"],
                    stimColor = (string)jsonItem["stimColor"],
                    resp1Word = (string)jsonItem["r1"],
                    resp1Color = (string)jsonItem["r1Color"],
                    resp2Word = (string)jsonItem["r2"],
                    resp2Color = (string)jsonItem["r2Color"],
                    correct = (int)jsonItem["ans"],
                    trialType = (string)jsonItem["type"]
                });
            }
        }
    }
}
