/*
 * Holds one dataset's trial list and the evaluator that scores responses. The data source builds
 * it in a fixed order: CreateTrials or CreateZeroTrials, then CreateEvaluator, then the base Init.
 * Each Create method returns this. The base class reads trials by position through
 * NextTrialWithIndex.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoDataset : MuriDataset
    {
        private LanneVoTrialEvaluator _evaluator;
        public List<LanneVoDatasetItem> Trials { get; protected set; }
        public LanneVoTrialEvaluator Evaluator { get { return _evaluator; } }

        // ----------------------------------------------------------------------
        // IMuriDatasetSource
        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            // Out-of-range indices give null; with 5 trials, index 5 or -1 returns null.
            if (index < 0 || index >= Trials.Count ) { return null; }
            return Trials[index];
        }
        // IMuriDatasetSource
        // ----------------------------------------------------------------------

        public LanneVoDataset CreateZeroTrials() {
            Trials = new List<LanneVoDatasetItem>();
            return this;
        }

        public LanneVoDataset CreateTrials(string fixedTrials, LanneVoDatasetConfigLoader loader = null)
        {
            // A null or empty string means use every loader item; anything else is parsed as
            // indices.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<LanneVoDatasetItem>();
            // Without a loader the dataset keeps an empty list.
            if (loader == null) { return this; }
            if (_isUsingFixedTrials) { return CreateFixedTrials(fixedTrials, loader); }
            // Trials becomes the loader's own list object, so datasets built this way from one
            // loader share it.
            Trials = loader.Items;
            return this;
        }

        private LanneVoDataset CreateFixedTrials(string fixedTrials, LanneVoDatasetConfigLoader loader)
        {
            // Example: "3, 1 ,x,7" with 5 loader items loses its spaces and splits into 3, 1, x
            // and 7. x becomes int.MaxValue and 7 is out of range, so Trials holds items 3 then 1.
            // Order and repeats are kept.
            string[] trials = string.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");
            for(int i = 0; i < trials.Length; i++) {
                int trialNum = StringToInt(trials[i]);
                if (trialNum >= 0 && trialNum < loader.Items.Count) { Trials.Add(loader.Items[trialNum]); }
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // int.MaxValue is the fallback for text that is not a number, and it always fails the
            // range check above.
            int n = int.MaxValue;
            try {
                n = int.Parse(s);
            } catch (FormatException) {}
            return n;
        }

        public LanneVoDataset CreateEvaluator() {
            _evaluator = new LanneVoTrialEvaluator();
            return this;
        }

    }
}
