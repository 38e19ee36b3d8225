/*
 * Parses the trial JSON array into dataset items, one per element in file order, so an item's
 * position is the index that fixed trial strings refer to.
 */
using NewMuri;
using System.Collections.Generic;
using TaskPattern;
using LightJson;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
 {
    public class DmccCuedTaskSwitchingDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DmccCuedTaskSwitchingDatasetItem> Items { get; set; }

        protected override void ParseArray(LightJson.JsonArray json)
        {
            // A null array leaves Items as it was; otherwise the list is replaced, not appended
            // to.
            if (json == null) { return; }
            Items = new List<DmccCuedTaskSwitchingDatasetItem>();
            foreach (var item in json)
            {
                var dItem = new DmccCuedTaskSwitchingDatasetItem();

                string cue = (string)item["cue"];

                dItem.condition = (string)item["base"];
                // The displayed cue is the raw JSON value with "Attend " in front.
                dItem.cue = "Attend " + cue;
                dItem.probe = (string)item["probe"];
                dItem.trialType = (string)item["trialType"];
                // correctResponse is the button index that the trial evaluator compares with the
                // participant's selection.
                dItem.correct = (int)item["correctResponse"];
                dItem.trialSwitch = (string)item["TrialSwitch"];
                dItem.cueColor = (string)item["cueColor"];
                dItem.probeColor = (string)item["probeColor"];
                // Both response labels are the same for every trial and are not read from the
                // JSON.
                dItem.button1Label = "VOWEL<BR>EVEN";
                dItem.button2Label = "CONSONANT<BR>ODD";

                Items.Add(dItem);
            }

        }
    }

   
}
