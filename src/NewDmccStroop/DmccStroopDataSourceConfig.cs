/*
 * Carries what DmccStroopDataSource needs: where to fetch the trial JSON, the selection and
 * constraint settings for the default dataset, the timing to apply, and the fixed trial lists.
 */
using UnityEngine;


using NewMuri;

using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;

using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopDataSourceConfig : ITaskDataSourceConfig
    {
        public string datasetId;
        public Downloadable.DownloadableJsonFile trialJsonFile;
        public DatasetSourceAssetSet datasetSourceAssetSet;

        public IItemSelector SelectorAlgorithm { get; set; }
        public IAlgorithimTimeConstraints TimeConstraint { get; set; }
        public bool UseTrialCount { get; set; }
        public int TrialCount { get; set; }

        public DmccStroopTimingConfig timingConfig;
        /// <summary>
        /// Comma-separated trial indices; null or empty means every loaded item is used.
        /// </summary>
        public string fixedTrials;
        public string fixedPracticeTrials;

    }
}
