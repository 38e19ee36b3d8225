/*
 * Holds one ordered list of Back2 trials and an optional evaluator, built by chained calls such as
 * CreateTrials then CreateEvaluator. Trials either come whole from the loader or as a subset
 * picked by index.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NewBack2
{
    public class Back2Dataset
    {
        public List<Back2DatasetItem> Trials { get; protected set; }
        private Back2TrialEvaluator _evaluator;
        public Back2TrialEvaluator Evaluator { get { return _evaluator; } }

        public Back2Dataset CreateZeroTrials()
        {
            Trials = new List<Back2DatasetItem>();
            return this;
        }

        /// <summary>
        /// A null loader gives an empty list. An empty fixedTrials reuses the loader's own list
        /// instance rather than a copy.
        /// </summary>
        public Back2Dataset CreateTrials(string fixedTrials, Back2DatasetConfigLoader loader = null)
        {
            Trials = new List<Back2DatasetItem>();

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

        private Back2Dataset CreateFixedTrials(string fixedTrials, Back2DatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting, so " 2, 0,x,,2" against three items yields
            // items 2, 0 and 2. Bad or empty entries parse to int.MaxValue and fail the range
            // check, and repeated indices are kept.
            string[] split = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");

            for (int i = 0; i < split.Length; i++)
            {
                int index = StringToInt(split[i]);

                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }

            return this;
        }

        private int StringToInt(string s)
        {
            int value = int.MaxValue;

            try
            {
                value = int.Parse(s);
            }
            catch (System.FormatException) { }

            return value;
        }

        public Back2Dataset CreateEvaluator()
        {
            _evaluator = new Back2TrialEvaluator();

            return this;
        }
    }
}
