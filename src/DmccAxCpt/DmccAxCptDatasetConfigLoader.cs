/*
 * Turns the dataset JSON into DmccAxCptDatasetItem objects. ParseJson reads the colors map first,
 * then the trialElements map, then the trials array. That order is required, because each trial
 * looks up its border color in Colors and its element names in TrialElements. The parsed items
 * stay in Items for DmccAxCptDataset to select from.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;
using UnityEngine;
using NewDmccAxCpt;



namespace DmccAxCpt {
    public class DmccAxCptDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DmccAxCptDatasetItem> Items { get; set; }
        public Dictionary<string, JsonObject> TrialElements { get; set; }
        public Dictionary<string, Color> Colors { get; set; }

        protected override void ParseJson(JsonObject json)
        {
            ParseColors(json["colors"]);
            ParseTrialElements(json["trialElements"]);
            ParseArray(json["trials"]);
        }

        private void ParseTrialElements(JsonObject json)
        {
            TrialElements = new Dictionary<string, JsonObject>();
            foreach (var (key, value) in json) {
                TrialElements.Add(key, value);
            }
        }

        protected override void ParseArray(JsonArray json)
        {
            // A missing trials array leaves Items untouched, so it stays null unless it was set
            // before.
            if (json == null)
            {
                return;
            }
            Items = new List<DmccAxCptDatasetItem>();
            
            foreach (var item in json)
            {
                // The borderColor string must name a key in the colors map, or the Colors indexer
                // throws KeyNotFoundException. The button labels are the same fixed pair for every
                // trial.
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
                    
                    // if we have different sides we will use "Sameside" and "Diffside" for
                    // the conditions instead of a generic label like in this assignment
                    button1Label = "Other",
                    button2Label = "AX",
                    
                    trialElements = ElementsForTrail(item)
                });
            }   
        }

        private void ParseColors(JsonObject json)
        {
            Colors = new Dictionary<string, Color>();
            foreach (var (key, value) in json) {
                // An unparsable color value is logged and replaced by black, so every key in the
                // colors map still resolves.
                if (ColorUtility.TryParseHtmlString(value, out Color thisColor)) {
                    Colors.Add(key, thisColor);
                }
                else {
                    Debug.LogError("Color " + key+"could not be added. Defaulting to black.");
                    Colors.Add(key, Color.black);
                }
            }
        }
        
        /// <summary>
        /// Resolves the trial's elements array of names to their configs. Names missing from
        /// trialElements are skipped silently, so the result can be shorter than the array; for
        /// example, ["a","zz"] with only "a" defined yields one entry.
        /// </summary>
        private List<JsonObject> ElementsForTrail(JsonObject trialJson)
        {
            var result = new List<JsonObject>();
            foreach (var trialElementKey in (JsonArray)trialJson["elements"])
            {
                if (TrialElements.TryGetValue(trialElementKey.AsString, out var elementConfig)) {
                    result.Add(elementConfig);
                }
            }

            return result;
        }
    }
}
