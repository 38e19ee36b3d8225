/*
 * Holds the ordered trial items that MuriDataset reads by index. The trials are either every item
 * of a loader or a subset picked by a comma-separated index string. If no loader is given, the
 * list stays empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using NewMuri;

namespace NewDmccStroop
{
    public class DmccStroopDataset : MuriDataset
    {
        private DmccStroopTrialEvaluator _evaluator;
        public KADmccStroopDatasetConfigLoader KALoader;
        public List<DmccStroopDatasetItem> Trials { get; protected set; }
        public DmccStroopTrialEvaluator Evaluator { get { return _evaluator; } }
        public List<DmccStroopDatasetItem> KATrials { get { return KALoader.Items; } }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            // Out-of-range indices, negative ones included, return null instead of throwing.
            if (index < 0 || index >= Trials.Count)
            {
                return null;
            }
            return Trials[index];
        }

        public DmccStroopDataset SetKALoader(KADmccStroopDatasetConfigLoader loader)
        {
            KALoader = loader;
            return this;
        }

        public DmccStroopDataset CreateZeroTrials()
        {
            Trials = new List<DmccStroopDatasetItem>();
            return this;
        }

        public DmccStroopDataset CreateTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader = null)
        {
            // Set before the loader check, so the flag follows the string even when no loader is
            // given and Trials stays empty.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<DmccStroopDatasetItem>();
            if (loader == null)
            {
                return this;
            }

            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            Trials = loader.Items;
            return this;
        }

        private DmccStroopDataset CreateFixedTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader)
        {
            // Whitespace is stripped and the entries are split on commas. For example, " 2, 0,7,2"
            // over 5 items adds items 2, 0 and 2 again, in that order and keeping duplicates,
            // while 7 is skipped as out of range.
            string[] trialIndexStr = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray()).Split(",");
            for (int i =0; i < trialIndexStr.Length; i++)
            {
                int index = StringToInt(trialIndexStr[i]);
                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // Text that int.Parse rejects as badly formed, such as an empty entry from a trailing
            // comma, falls back to int.MaxValue, which the range check then drops.
            int value = int.MaxValue;
            try
            {
                value = int.Parse(s);
            }
            catch (System.FormatException) { }
            return value;
        }

        public DmccStroopDataset CreateEvaluator()
        {
            _evaluator = new DmccStroopTrialEvaluator();
            return this;
        }
    }

}
