namespace MuriHub
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /*
        - A dataset is the main storage for a single instance of the task.
        - It includes: a list of each trial, and a set of configuration data
          for the task. For example; instructions delivered by the task.
    */
    /// <summary>
    /// MuriHubDataset built from config Loader, which parses data from JSON. Loader is a source for creating this dataset. Dataset exposes deeper
    /// interface for querying the underlying data.
    /// </summary>
    public class MuriHubDataset
    {
        /// <summary>
        /// Null until CreateEvaluator is called.
        /// </summary>
        private MuriHubTrialEvaluator _evaluator;

        public List<MuriHubDatasetItem> Trials { get; protected set; }

        public MuriHubTrialEvaluator Evaluator => _evaluator;

        /// <summary>
        /// Trials is always non-null after this call. With no loader it stays empty; a non-empty
        /// fixedTrials picks a subset, otherwise all loaded items are used.
        /// </summary>
        public MuriHubDataset CreateTrials(string fixedTrials, MuriHubDatasetConfigLoader loader = null)
        {
            Trials = new List<MuriHubDatasetItem>();
            if (loader is null) {
                return this;
            }

            if (!String.IsNullOrEmpty(fixedTrials)) return CreateFixedTrials(fixedTrials, loader);

            // Shares the loader's list, so later per-item edits such as timing also change the
            // loader's items.
            Trials = loader.Items;
            return this;
        }

        private MuriHubDataset CreateFixedTrials(string fixedTrials, MuriHubDatasetConfigLoader loader)
        {
            // Example: " 3, 0,3 ,x" gives "3,0,3,x", which yields items 3, 0, 3. Order and
            // duplicates are kept, and entries that are not numbers are dropped.
            string noWhitespaces = String.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c)));
            string[] trials = noWhitespaces.Split(",", System.StringSplitOptions.None);
            for (int i = 0; i < trials.Length; i++)
            {
                int v = StringToInt(trials[i]);
                // Indices out of range, including the int.MaxValue marker for bad input, are
                // skipped without an error.
                if (v >= 0 && v < loader.Items.Count) Trials.Add(loader.Items[v]);
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // int.MaxValue marks unparsable input, so the range check in CreateFixedTrials rejects
            // it.
            int v = int.MaxValue;
            try
            {
                // Overflow throws OverflowException, which is not caught here, so a too-large
                // number such as "99999999999" will throw.
                v = int.Parse(s);
            }
            catch (FormatException)
            {
            }
            return v;
        }

        public MuriHubDataset CreateEvaluator()
        {
            _evaluator = new MuriHubTrialEvaluator();
            return this;
        }
    }
}
