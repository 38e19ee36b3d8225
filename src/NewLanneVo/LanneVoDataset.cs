/*
 * Holds the ordered trial list for one LanneVo dataset and serves trials by index to the
 * MuriDataset base. The fluent helpers fill the list and each returns this. CreateTrials takes
 * either every item from the loader or, when a fixed-trial string is given, only the items it
 * names by index. CreateEvaluator attaches the evaluator that scores responses for this dataset.
 */
using Algorithm.ItemSelector;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewMuri;

namespace NewLanneVo
{
    public class LanneVoDataset : MuriDataset
    {
        /// <summary>
        /// Stays null until CreateZeroTrials or CreateTrials runs, so NextTrialWithIndex needs one
        /// of them called first.
        /// </summary>
        public List<LanneVoDatasetItem> Trials { get; protected set; }

        private LanneVoTrialEvaluator _evaluator;
        public LanneVoTrialEvaluator Evaluator { get => _evaluator; }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            // Out-of-range indices return null instead of throwing.
            if (index < 0 || index >= Trials.Count) return null;
            return Trials[index];
        }

        //==========================================================
        //  <Dataset Building Helpers>
        //==========================================================
        public LanneVoDataset CreateZeroTrials()
        {
            Trials = new List<LanneVoDatasetItem>();
            return this;
        }

        public LanneVoDataset CreateTrials(
            string fixedTrials,
            LanneVoDatasetConfigLoader loader = null
        )
        {
            // The flag is set even when no loader is given, and the list then stays empty.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<LanneVoDatasetItem>();

            if (loader == null) return this;

            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            // Shares the loader's own list object, so changes to either one show in both.
            Trials = loader.Items;

            return this;
        }

        private LanneVoDataset CreateFixedTrials(
            string fixedTrials,
            LanneVoDatasetConfigLoader loader)
        {
            // Whitespace is removed first, so " 2, 0 " reads the same as "2,0".
            string strippedTrials = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray());

            var tokens = strippedTrials.Split(",");
            for (int i = 0; i < tokens.Length; i++)
            {
                // Tokens that are not numbers, including empty ones from ",,", come back as
                // int.MaxValue and so fail the range check below.
                int value = StringToInt(tokens[i]);
                // Example with 5 loader items and "2,0,x,9,2": x and 9 are skipped, giving items
                // 2, 0 and 2, in that order and with the duplicate kept.
                if (value < 0 || value >= loader.Items.Count) continue;
                Trials.Add(loader.Items[value]);
            }

            return this;
        }

        private int StringToInt(string s)
        {
            int val = int.MaxValue;
            try
            {
                val = int.Parse(s);
            }
            catch (System.FormatException) { }

            return val;
        }

        public LanneVoDataset CreateEvaluator()
        {
            // Each call replaces the evaluator with a new instance.
            _evaluator = new LanneVoTrialEvaluator();
            return this;
        }
        //==========================================================
        //  </Dataset Building Helpers>
        //==========================================================
    }
}
