/*
 * Holds one ordered trial list plus its evaluator, built by chaining a Create…Trials call and then
 * CreateEvaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDataset
    {
        public List<DmccCuedTaskSwitchingDatasetItem> Trials { get; protected set; }
        
        private DmccCuedTaskSwitchingTrialEvaluator _evaluator;
        public DmccCuedTaskSwitchingTrialEvaluator Evaluator { get { return _evaluator; } }

        public DmccCuedTaskSwitchingDataset CreateZeroTrials()
        {
            Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
            return this;
        }

        /// <summary>
        /// Trials is reset first, so without a loader the dataset stays empty rather than keeping
        /// an earlier list.
        /// </summary>
        public DmccCuedTaskSwitchingDataset CreateTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccCuedTaskSwitchingDatasetItem>();

            if (loader == null)
            {
                return this;
            }

            if (!String.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            // With no index string the dataset takes every loaded item, holding the loader's own
            // list rather than a copy.
            Trials = loader.Items;
            return this;
        }

        private DmccCuedTaskSwitchingDataset CreateFixedTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting, so " 3, 7 ,x" becomes the entries "3", "7"
            // and "x".
            string[] trialIndexes = string.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");

            for (int i = 0; i < trialIndexes.Length; i++)
            {
                int index = StringToInt(trialIndexes[i]);
                // Bad entries are skipped silently: with 5 items, "3" adds item 3, "7" is out of
                // range and dropped, "x" maps to Int32.MaxValue and is dropped; a repeated index
                // adds the same item again.
                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // Int32.MaxValue serves as a value that can never pass the caller's range check; an
            // empty entry, as in "1,,2", also ends up here.
            int val = Int32.MaxValue;
            try 
            {
                val = Int32.Parse(s);
            }
            catch (FormatException)
            {
            }
            return val;
        }

        public DmccCuedTaskSwitchingDataset CreateEvaluator()
        {
            _evaluator = new DmccCuedTaskSwitchingTrialEvaluator();
            return this;
        }
    }
}
