/*
 * Holds one list of trial items plus an evaluator. It is built through chained calls that each
 * return this: CreateTrials or CreateZeroTrials first, then CreateEvaluator. CreateTrials either
 * picks items from the loader by a comma-separated index list or takes the loader's whole list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace NewDmccSternberg
{
    public class DmccSternbergDataset
    {
        public List<DmccSternbergDatasetItem> Trials { get; protected set; }

        private DmccSternbergTrialEvaluator _evaluator;

        public DmccSternbergTrialEvaluator Evaluator { get { return _evaluator; } }

        /// <summary>
        /// Create an empty dataset
        /// </summary>
        public DmccSternbergDataset CreateZeroTrials()
        {
            Trials = new List<DmccSternbergDatasetItem>();
            return this;
        }

        /// <summary>
        /// Create fixed Trials from the given fixedTrials list and the given config loader
        /// </summary>
        public DmccSternbergDataset CreateTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccSternbergDatasetItem>();

            //need config
            if (loader == null)
            {
                // Without a loader the dataset stays empty, whatever fixedTrials holds.
                return this;
            }

            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            else
            {
                // Trials refers to the loader's own list rather than a copy, so a change to one is
                // seen in the other.
                Trials = loader.Items;
                return this;
            }
        }

        private DmccSternbergDataset CreateFixedTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader)
        {
            //parse string for indexes
            var rawNumbers = string.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c)));
            var numbers = rawNumbers.Split(",");

            for (int i = 0; i < numbers.Length; i++)
            {
                int index = StringToInt( numbers[i] );
                // Unparsable and out-of-range entries are dropped, while duplicates are kept.
                // Example with 5 items: "0,x,9,0" adds item 0 twice; "x" yields int.MaxValue and 9
                // is out of range. An empty entry from "1,,2" is dropped the same way.
                if (index >= 0 && index < loader.Items.Count) //make sure valid
                {
                    Trials.Add( loader.Items[index] );
                }
            }

            return this;
        }

        int StringToInt(string s)
        {
            // int.MaxValue serves as the failure value; it can never pass the index < Count check
            // in CreateFixedTrials.
            int value = int.MaxValue;
            try
            {
                value = int.Parse(s);
            }
            catch (System.FormatException)
            {
                //invalid value
            }

            return value;
        }

        public DmccSternbergDataset CreateEvaluator()
        {
            _evaluator = new DmccSternbergTrialEvaluator();
            return this;
        }
    }
}
