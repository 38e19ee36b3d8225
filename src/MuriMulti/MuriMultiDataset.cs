/*
 * Holds one trial list and an evaluator. Trials are either every loader item or those picked by a
 * comma-separated index list. Each step returns the dataset, so calls chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NewMuriMulti;

namespace MuriMulti {
    public class MuriMultiDataset
    {

        private MuriMultiTrialEvaluator _evaluator;


        public List<MuriMultiDatasetItem> Trials { get; protected set; }
        
        public MuriMultiTrialEvaluator Evaluator { get => _evaluator; }

        public MuriMultiDataset CreateZeroTrials() {
            
            Trials = new List<MuriMultiDatasetItem>();
            return this;
        }
        /// <summary>
        /// With no loader the list stays empty; a null or empty fixedTrials takes every loader
        /// item.
        /// </summary>
        public MuriMultiDataset CreateTrials(string fixedTrials, MuriMultiDatasetConfigLoader loader=null)
        {
            
            Trials = new List<MuriMultiDatasetItem>();
            if (loader == null) {
                return this;
            }

            if (!String.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            else
            {
                Trials = loader.Items;
            }
            return this;
        }

        private MuriMultiDataset CreateFixedTrials(string fixedTrials, MuriMultiDatasetConfigLoader loader)
        {
            // Whitespace is removed before splitting. " 1, 3, x, 99" over five items keeps items 1
            // and 3 and drops x and 99. Repeated indices add the item again, and negative ones are
            // skipped.
            string[] items = String.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");
            for (int i = 0; i<items.Length; i+=1)
            {
                var index = StringToInt(items[i]);
                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // int.MaxValue marks an unparsable entry, which the range check then rejects. An empty
            // entry from a trailing comma is dropped the same way.
            var result = int.MaxValue;
            try
            {
                result = int.Parse(s);
            }
            catch (FormatException)
            {
                // ignored
            }
            return result;
        }
        public MuriMultiDataset CreateEvaluator()
        {
            _evaluator = new MuriMultiTrialEvaluator();
            return this;
        }

    }
}
