using System.Collections.Generic;
using System.Linq;
using NewMuri;
using DmccAxCpt;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt dataset class.
    /// </summary>
    public class DmccAxCptDataset
    {
        /// <summary>
        /// Gets the trials.
        /// </summary>
        public List<DmccAxCptDatasetItem> Trials { get; protected set; }
        
        private DmccAxCptTrialEvaluator _evaluator;
        /// <summary>
        /// Gets the evaluator.
        /// </summary>
        public DmccAxCptTrialEvaluator Evaluator => _evaluator;
        

        /// <summary>
        /// Createzerotrialses this instance.
        /// </summary>
        public DmccAxCptDataset CreateZeroTrials()
        {
            Trials = new List<DmccAxCptDatasetItem>();
            return this;
        }

        /// <summary>
        /// Createtrialses the specified fixed trials.
        /// </summary>
        /// <param name="fixedTrials">The fixed trials.</param>
        /// <param name="loader">The loader.</param>
        public DmccAxCptDataset CreateTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccAxCptDatasetItem>();

            if (loader == null) { return this; }
            
            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            
            // The loader's list is assigned directly, not copied, so datasets built from one
            // loader share its item objects.
            Trials = loader.Items;

            return this;
        }

        /// <summary>
        /// Createfixedtrialses the specified fixed trials.
        /// </summary>
        /// <param name="fixedTrials">The fixed trials.</param>
        /// <param name="loader">The loader.</param>
        private DmccAxCptDataset CreateFixedTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader)
        {
            var trialIndices = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");

            for (int i = 0; i < trialIndices.Length; i++)
            {
                var index = StringToInt(trialIndices[i]);
                
                if (index >= 0 && index < loader.Items.Count)
                    Trials.Add(loader.Items[index]);
            }

            return this;
        }
        
        /// <summary>
        /// Strings to int.
        /// </summary>
        /// <param name="s">The string.</param>
        private int StringToInt(string s)
        {
            var int_val = int.MaxValue;

            try
            {
                int_val = int.Parse(s);
            }
            catch (System.FormatException)
            {
            }
                        
            return int_val;
        }
        
        /// <summary>
        /// Createevaluators this instance.
        /// </summary>
        public DmccAxCptDataset CreateEvaluator()
        {
            _evaluator = new DmccAxCptTrialEvaluator();
            return this;
        }
   
    }
}
