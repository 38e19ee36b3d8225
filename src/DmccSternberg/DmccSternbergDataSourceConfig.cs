/*
 * Settings for DmccSternbergDataSource: where to read the trial JSON, comma-separated trial
 * indices for the main and practice sets, and per-trial timings.
 */
using NewMuri;
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergDataSourceConfig : ITaskDataSourceConfig
	{
		public DatasetSourceAssetSet												datasetSourceAssetSet;
		public DmccSternbergTimingConfig 									    timingConfig;
		/// <summary>
		/// An empty string selects every loaded item in order.
		/// </summary>
		public string fixedTrials;
		public string fixedPracticeTrials;
        public string datasetId;
        public string trialJsonFile;
    }
}
