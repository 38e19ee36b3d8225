/*
 * Holds the ordered list of VelveTor trials for one dataset and hands them out by index. Trials
 * stays null until CreateZeroTrials or CreateTrials runs. CreateTrials either takes the loader's
 * whole item list or, when a fixed-trials string is given, only the indices it lists. The Create
 * methods return the same instance, so they can be chained with CreateEvaluator.
 */
using System.Collections.Generic;
using System.Linq;
using CoreTP;
using NewMuri;
using UnityEngine;

namespace NewVelveTor
{
    public class VelveTorDataset : MuriDataset
    {   
        public List<VelveTorDatasetItem> Trials { get; protected set; }
        
        private VelveTorTrialEvaluator _evaluator;
        public VelveTorTrialEvaluator Evaluator
        {
            get => _evaluator;
        }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            // An out-of-range index, negative included, gives null instead of throwing.
            if (index < 0 || index >= Trials.Count)
            {
                return null;
            }
            return Trials[index];
        }

        public VelveTorDataset CreateZeroTrials()
        {
            Trials = new List<VelveTorDatasetItem>();
            return this;
        }
        
        public VelveTorDataset CreateTrials(string fixedTrials, VelveTorDatasetConfigLoader loader = null)
        {
            // This flag is set even when loader is null, in which case Trials stays empty.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<VelveTorDatasetItem>();
            if (loader == null)
            {
                return this;
            }
            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            // Trials takes the loader's list reference, so the dataset and the loader share one
            // list.
            Trials = loader.Items;
            return this;
        }
        
        private VelveTorDataset CreateFixedTrials(string fixedTrials, VelveTorDatasetConfigLoader loader)
        {
            // Whitespace is removed before splitting, so " 2, 0,x ,9" becomes the entries "2",
            // "0", "x" and "9".
            var trialIndexStrings = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");
            for (var index = 0; index < trialIndexStrings.Length; index++)
            {
                var trialIndex = StringToInt(trialIndexStrings[index]);
                // Only indices inside the loader's range are kept. With five items, 2 and 0 are
                // added, while "x" parses to int.MaxValue and 9 is out of range, so both are
                // dropped. A repeated index adds the same item again.
                if (trialIndex >= 0 && trialIndex < loader.Items.Count)
                {
                    Trials.Add(loader.Items[trialIndex]);
                }
                
            }
            return this;
        }
        
        private int StringToInt(string s)
        {
            // Starts at int.MaxValue, so an entry that fails to parse, such as the empty one in
            // "1,,2", always fails the range check in CreateFixedTrials.
            var trialIndex= int.MaxValue;
            try
            {
                trialIndex = int.Parse(s);
            }
            catch (System.FormatException)
            {
                
            }
            return trialIndex;
        }

        public VelveTorDataset CreateEvaluator()
        {
            _evaluator = new VelveTorTrialEvaluator();
            return this;
        }

    }
}
