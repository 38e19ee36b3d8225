/*
 * Builds and holds named trial datasets for one configuration. Configure stores the config and at
 * once parses the trial JSON from the asset set. It then builds the default, practice, remedial
 * and tutorial datasets and writes the configured stimulusDuration, iti and blankDuration onto the
 * trials of the first three. Builders then fetch a dataset by key through DatasetWithKey, which
 * logs an error and returns null for an unknown key.
 */
using System.Collections.Generic;
using UnityEngine;
using Algorithm.ItemSelector;
using TaskPattern;
using NewMuri;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopDataSource : ITaskDataSource {

		private DmccStroopDataSourceConfig _config;
		private Dictionary<string, DmccStroopDataset> _datasets;
		

		#region ITaskDataSource

		/// <summary>
		/// Must run before DatasetWithKey, which otherwise reads a null dictionary.
		/// </summary>
		public void Configure(ITaskDataSourceConfig config) {
			_config = config as DmccStroopDataSourceConfig;
			CreateDataSets();
		}

		#endregion

		private void CreateDataSets() {
			var kaConfigLoader = new KADmccStroopDatasetConfigLoader().Load(null,
				_config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));

			var loader = new DmccStroopDatasetConfigLoader().Load(null,
				_config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile));


			_datasets = new Dictionary<string, DmccStroopDataset>();

			_datasets.Add("default", StandardDataset(_config.fixedTrials, loader));
			_datasets.Add("practice", PracticeDataset(_config.fixedPracticeTrials, loader));
			_datasets.Add("remedial", PracticeDataset(_config.fixedPracticeTrials, loader));
			_datasets.Add("tutorial", TutorialDataset());

			// The tutorial dataset is skipped; it holds no trials to time.
			ApplyTiming(_datasets["default"]);
			ApplyTiming(_datasets["practice"]);
			ApplyTiming(_datasets["remedial"]);
		}

		/// <summary>
		/// Only this dataset gets the selector algorithm, the time constraints and the trial-count
		/// constraints; practice and remedial datasets get none of them.
		/// </summary>
		private DmccStroopDataset StandardDataset(string fixedTrials, DatasetConfigLoader loader) {
			var dataset = new DmccStroopDataset();
			dataset.SetAlgorithm(_config.SelectorAlgorithm);
			dataset.SetTimeConstraints(_config.TimeConstraint);
			dataset.SetTrialCountConstraints(_config.UseTrialCount,_config.TrialCount);
			dataset.CreateTrials(_config.fixedTrials, (DmccStroopDatasetConfigLoader) loader);
			dataset.CreateEvaluator();
			dataset.Init();
			return dataset;
		}

		private DmccStroopDataset PracticeDataset(string fixedTrials, DatasetConfigLoader loader) {
			var dataset = new DmccStroopDataset();
			dataset.CreateTrials(_config.fixedPracticeTrials, (DmccStroopDatasetConfigLoader) loader);
			dataset.CreateEvaluator();
			dataset.Init();
			return dataset;
		}

		private DmccStroopDataset TutorialDataset() {
			var dataset = new DmccStroopDataset();
			dataset.CreateZeroTrials();
			dataset.CreateEvaluator();
			dataset.Init();
			return dataset;
		}



		/// <summary>
		/// Replaces whatever durations the items were loaded with, so the timing config wins over
		/// per-trial values; it must be non-null whenever the dataset has trials.
		/// </summary>
		private void ApplyTiming(DmccStroopDataset dataset) {
			foreach(var conf in dataset.Trials) {
				conf.stimulusDuration = _config.timingConfig.stimulusDuration;
				conf.iti = _config.timingConfig.iti;
				conf.blankDuration = _config.timingConfig.blankDuration;
			}
		}



		public virtual DmccStroopDataset DatasetWithKey(string key) {
			if(!_datasets.ContainsKey(key)) {
				Debug.LogError("[DmccStroopDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
				return null;
			}
			return _datasets[key];
		}
	}
}
