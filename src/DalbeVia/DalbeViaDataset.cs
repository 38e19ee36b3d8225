/*
 * Holds one ordered list of trial items plus an evaluator, and serves trials by index to the base
 * dataset class. Trials are either all items the loader parsed or a comma-separated list of
 * indices picked from them; the tutorial case starts empty. Builder methods return the dataset
 * itself so calls can be chained before Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreTP;
using JalvotiaDataset = NewMuri.MuriDataset;
using IJalvotiaDatasetItem = NewMuri.IMuriDatasetItem;
using TaskPattern;
using UnityEngine;


namespace DalbeVia
{
    public class DalbeViaDataset : JalvotiaDataset
    {
        private DalbeViaTrialEvaluator _evaluator;

        public List<DalbeViaDatasetItem> Trials { get; protected set; }

        public DalbeViaTrialEvaluator Evaluator => _evaluator;

        protected override IJalvotiaDatasetItem NextTrialWithIndex(int index = 0)
        {
            // Out-of-range indices, including any index into an empty list, yield null instead of
            // throwing.
            if (index < 0 || index >= Trials.Count) return null;
            return Trials[index];
        }

        public DalbeViaDataset CreateZeroTrials()
        {
            Trials = new List<DalbeViaDatasetItem>();
            return this;
        }

        public DalbeViaDataset CreateTrials(string fixedTrials, DalbeViaDatasetConfigLoader loader = null)
        {
            // The flag is set before the loader check; null or empty fixedTrials means all loaded
            // items are used.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<DalbeViaDatasetItem>();

            if (loader == null) 
                return this;

            if (_isUsingFixedTrials) 
                return CreateFixedTrials(fixedTrials, loader);

            // Trials becomes the loader's own list, not a copy, so a change to either list is seen
            // by both.
            Trials = loader.Items;

            return this;
        }

        public DalbeViaDataset CreateTrials(DalbeViaDatasetConfigLoader loader = null)
        {
            Trials = new List<DalbeViaDatasetItem>();

            if (loader == null)
                return this;

            Trials = loader.Items;

            return this;
        }
        private DalbeViaDataset CreateFixedTrials(string fixedTrials, DalbeViaDatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting, e.g. ' 3, 1 ,7' becomes '3,1,7' and then
            // ['3','1','7']; order and duplicates are kept.
            var fixedOrders = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray()).Split(",");

            // DO NOT MODIFY THIS SNIPPET OF CODE
            for (var i = 0; i < fixedOrders.Length; i++)
            {
                var value = StringToInt(fixedOrders[i]);
                
                // Out-of-range and unparsable entries are dropped, e.g. with 5 items '4,5,x,0'
                // yields items 4 and 0.
                if (value >= 0 && value < loader.Items.Count)
                {
                    Trials.Add(loader.Items[value]);
                }
            }

            return this;
        }

        private int StringToInt(string s)
        {
            // int.MaxValue is the failure value because it can never pass the index range check in
            // CreateFixedTrials.
            var value = int.MaxValue;
            try
            {
                value = int.Parse(s);
            }
            catch (FormatException)
            {
                // Silent exception
            }
            
            return value;
        }

        public DalbeViaDataset CreateEvaluator()
        {
            // Each call replaces the evaluator with a new one.
            _evaluator = new DalbeViaTrialEvaluator();

            return this; // return this dataset (assumes only used as ref)
        }
    }
}
