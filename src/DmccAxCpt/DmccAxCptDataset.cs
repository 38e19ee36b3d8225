/*
 * Holds one ordered list of trial items plus a trial evaluator, built in fluent style.
 * CreateTrials or CreateZeroTrials fills Trials, then CreateEvaluator attaches the evaluator, and
 * each returns the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptDataset
    {
        private DmccAxCptTrialEvaluator _evaluator;
        public List<DmccAxCptDatasetItem> Trials { get; protected set; }
        
        public DmccAxCptTrialEvaluator Evaluator => _evaluator;

        public DmccAxCptDataset CreateZeroTrials()
        {
            Trials = new List<DmccAxCptDatasetItem>();
            return this;
        }

        public DmccAxCptDataset CreateTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccAxCptDatasetItem>();
            // Without a loader the dataset stays empty.
            if (loader == null) { return this; }

            if (!string.IsNullOrEmpty(fixedTrials)) {
                return CreateFixedTrials(fixedTrials, loader);
            }
            
            // The dataset takes the loader's own list object, not a copy.
            Trials = loader.Items;
            
            return this;
        }

        private DmccAxCptDataset CreateFixedTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader)
        {
            // Whitespace is stripped first, so "3, 7,x,99" becomes the tokens 3, 7, x and 99. With
            // 10 loaded items, 3 and 7 are added, while x (which parses to int.MaxValue) and 99
            // fail the range check and are skipped. A repeated index adds the same item again.
            var s = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c)));
            var numbersOnly = s.Split(",");

            foreach (var t in numbersOnly)
            {
                var num = StringToInt(t);
                
                if (num >= 0 && num < loader.Items.Count) {
                    Trials.Add(loader.Items[num]);
                }
            }

            return this;
        }

        private int StringToInt(string s)
        {
            // Text that is not a number returns int.MaxValue, which never passes the bounds check
            // in CreateFixedTrials.
            var retVal = int.MaxValue;

            try
            {
                retVal = int.Parse(s);
            }
            catch (System.FormatException) { }

            return retVal;
        }



        public DmccAxCptDataset CreateEvaluator()
        {
            _evaluator = new DmccAxCptTrialEvaluator();
            return this;
        }
    }

}
