/*
 * Holds one dataset's ordered trials and its evaluator. CreateTrials takes every loaded item in
 * file order, or only the items that fixedTrials names by index. Each method returns the dataset
 * so the calls can be chained.
 */
using NewMuri;
using NewMuri.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NewMuriHub
{
    public class MuriHubDataset
    {
        public List<MuriHubDatasetItem> Trials { get; protected set; }

        private MuriHubTrialEvaluator _evaluator;
        public MuriHubTrialEvaluator Evaluator => _evaluator;

        public MuriHubDataset CreateTrials(string fixedTrials, MuriHubDatasetConfigLoader loader = null)
        {
            Trials = new List<MuriHubDatasetItem>();

            // With no loader, the dataset is left with an empty trial list.
            if (loader == null)
            {
                return this;
            }

            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            Trials = loader.Items;

            return this;
        }

        private MuriHubDataset CreateFixedTrials(string fixedTrials, MuriHubDatasetConfigLoader loader)
        {
            // Example with three loaded items: " 2, 0,x,7" becomes "2,0,x,7". Indices 2 and 0 are
            // kept in that order, "x" parses to int.MaxValue and 7 is out of range, so both are
            // dropped. A repeated index adds the same item again.
            var trials = string.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");
            for (int t = 0; t < trials.Length; t++)
            {
                int trial = StringToInt(trials[t]);
                if (trial >= 0 && trial < loader.Items.Count)
                {
                    Trials.Add(loader.Items[trial]);
                }
            }
            return this;
        }

        private int StringToInt(string s)
        {
            int result = int.MaxValue;

            try
            {
                result = int.Parse(s);
            }
            catch (FormatException) { }

            return result;
        }

        public MuriHubDataset CreateEvaluator()
        {
            _evaluator = new MuriHubTrialEvaluator();
            return this;
        }
    }
}
