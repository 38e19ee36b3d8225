/*
 * Carries what the data source needs: selection algorithm, time and trial-count limits, location
 * of the trial JSON, shared timing and comma-separated fixed trial index lists.
 */
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using TaskPattern;

using NewMuri;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopDataSourceConfig : ITaskDataSourceConfig {

		// Selector algorithm
		public IItemSelector SelectorAlgorithm { get; set; }

		// Time constraints
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }

		// Trial count constraints
		public bool UseTrialCount { get; set; }
		public int TrialCount { get; set; }


		public string datasetId;
		public string trialJsonFile;
		public DatasetSourceAssetSet datasetSourceAssetSet;
		public DmccStroopTimingConfig timingConfig;
		public string fixedTrials;
		public string fixedPracticeTrials;
	}
}
