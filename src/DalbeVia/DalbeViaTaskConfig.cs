/*
 * Holds the inspector settings and injected parameters for a run. DalbeViaTask reads dataset,
 * TimingConfig, KeyboardConfig and LoggingMeta from it to score trials and build view configs.
 */
using Algorithm.ItemSelector;
using NewMuri.Core;
using NewMuri;
using TaskPattern;
using UnityEngine;
using Algorithm.AlgorithmTimeConstraints;
using JALVOTIA.Core;

namespace DalbeVia
{
	public class DalbeViaTaskConfig : CoreTaskConfig, ISquaredTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
	{
		public DalbeViaDataSource dataSource;

		/// <summary>
		/// DalbeViaTask scores answers with this dataset's Evaluator. The item configurator gets
		/// its trials through DalbeViaItemConfiguratorConfig instead.
		/// </summary>
		public DalbeViaDataset dataset;

		public DalbeViaStimulusSet stimulusSet;

		public bool taskOnly;
		public bool enableTutorial;
		public bool enablePractice;
		public bool enableRemedial;
		public string fixedTrials;
		public string fixedPracticeTrials;
		public string datasetId;
		public string trialJsonFile;

		public ICoreTaskLoggingMeta LoggingMeta { get; set; }
		/// <summary>
		/// This is cast to DalbeViaTimingConfig for the view configs and the feedback properties.
		/// </summary>
		public ITaskTimingConfig TimingConfig { get; set; }
		public bool UseTrialCount { get; set; }
		public int TrialCount { get; set; }
		/// <summary>
		/// This is passed to the response view config and to each DalbeViaTaskTrial.
		/// </summary>
		public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
		public IItemSelector SelectorAlgorithm { get; set; }
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }
		public SquaredCompressedConfig CompressedConfig { get; set; }

	}
}
