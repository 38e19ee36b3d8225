using IJalvotiaDatasetItem = NewMuri.IMuriDatasetItem;
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaDatasetItem : IJalvotiaDatasetItem
    {
        /// <summary>
        /// Taken from "TrialN" in the JSON.
        /// </summary>
        public int trialN = 0; // actual trial number in the battery (counting per activity/distribution)
        public string stim = "";
        public string resp1= "";
        public string resp2 = "";
        /// <summary>
        /// Index of the expected response that the evaluator compares with the selected one.
        /// </summary>
        public int correct = 0;
        public string type = "";
        public string trialSwitch = "";
    }
}
