using System.Collections.Generic;
using LightJson;
using NewMuri;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Reads the AX-CPT trial JSON: "colors" (name to HTML colour), "trialElements" (name to element
    /// config) and "trials", each with condition, cue, cue_correctResp, probe, borderColor (a colour
    /// name), trialType, bcPosition, correctResponse and an "elements" array of element names.
    /// Colours and elements are read first, because every trial looks them up.
    /// </summary>
    public class DmccAxCptDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DmccAxCptDatasetItem> Items { get; set; }
        public Dictionary<string, JsonObject> TrialElements { get; set; }
        public Dictionary<string, Color> Colors { get; set; }

        protected override void ParseJson(JsonObject json)
        {
            ParseColors(json["colors"]);
            ParseTrialElements(json["trialElements"]);
            // A missing "trials" array leaves Items null.
            ParseArray(json["trials"]);
        }

        private void ParseTrialElements(JsonObject json)
        {
            TrialElements = new Dictionary<string, JsonObject>();
            foreach (var (key, value) in json)
            {
                TrialElements.Add(key, value);
            }
        }

        protected override void ParseArray(JsonArray json)
        {
            if (json == null)
            {
                return;
            }
            Items = new List<DmccAxCptDatasetItem>();

            foreach (var item in json)
            {
                Items.Add(new DmccAxCptDatasetItem
                {
                    condition = item["condition"],
                    cue = item["cue"],
                    cueCorrectResponse = item["cue_correctResp"],
                    probe = item["probe"],
                    borderColorString = item["borderColor"],
                    borderColorObject = Colors[item["borderColor"]],
                    trialType = item["trialType"],
                    bcPosition = item["bcPosition"],
                    correct = item["correctResponse"],

                    // Button 1 (index 1) is "Other", button 2 (index 2) the AX target.
                    button1Label = "Other",
                    button2Label = "AX",

                    trialElements = ElementsForTrial(item)
                });
            }
        }

        /// <summary>
        /// A colour value that cannot be parsed is logged and stored as black.
        /// </summary>
        private void ParseColors(JsonObject json)
        {
            Colors = new Dictionary<string, Color>();
            foreach (var (key, value) in json)
            {
                if (ColorUtility.TryParseHtmlString(value, out Color color))
                {
                    Colors.Add(key, color);
                }
                else
                {
                    Debug.LogError("Color " + key + " could not be added. Defaulting to black.");
                    Colors.Add(key, Color.black);
                }
            }
        }

        /// <summary>
        /// Element names with no entry in "trialElements" are dropped.
        /// </summary>
        private List<JsonObject> ElementsForTrial(JsonObject trialJson)
        {
            var result = new List<JsonObject>();
            foreach (var trialElementKey in (JsonArray)trialJson["elements"])
            {
                if (TrialElements.TryGetValue(trialElementKey.AsString, out var elementConfig))
                {
                    result.Add(elementConfig);
                }
            }
            return result;
        }
    }
}
