/*
 * Loads the trial JSON once and builds four named datasets from it: default, practice, remedial
 * and tutorial. Configure must run before DatasetWithKey, since it stores the config and fills the
 * dictionary. The first three draw items from one loader, and ApplyTiming then stamps the
 * configured timings onto each of their trials; tutorial has no trials.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using NewMuri;

namespace DmccSternberg
{
	public class DmccSternbergDataSource : ITaskDataSource
	{
		private DmccSternbergDataSourceConfig	_config;
		private Dictionary<string, DmccSternbergDataset>
												_datasets;
		
		public void Configure(ITaskDataSourceConfig config)
		{
			_config					= config as DmccSternbergDataSourceConfig;
			
			CreateDataSets();
		}
		
		private void CreateDataSets()
		{
			// The loader parses the JSON text picked by datasetId and trialJsonFile, and every
			// dataset below takes its item objects from the loader's Items list.
			var loader = new DmccSternbergDatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile)) as DmccSternbergDatasetConfigLoader;
			Debug.Log(loader);
			_datasets	= new Dictionary<string, DmccSternbergDataset>();
			_datasets.Add("default", new DmccSternbergDataset()
					.CreateTrials(_config.fixedTrials, loader)
					.CreateEvaluator());
			
			_datasets.Add("practice", new DmccSternbergDataset()
					.CreateTrials(_config.fixedPracticeTrials, loader)
					.CreateEvaluator());
			
			// Remedial is built from the same fixedPracticeTrials string as practice, so both hold
			// the same trials in the same order.
			_datasets.Add("remedial", new DmccSternbergDataset()
					.CreateTrials(_config.fixedPracticeTrials, loader)
					.CreateEvaluator());

			
			_datasets.Add("tutorial", new DmccSternbergDataset()
					.CreateZeroTrials()
					.CreateEvaluator());

						
			ApplyTiming(_datasets["default"]);
			ApplyTiming(_datasets["practice"]);
			ApplyTiming(_datasets["remedial"]);
		}
		
		private void ApplyTiming(DmccSternbergDataset dataset)
		{
			// Items are shared references into the loader's list, so a trial found in several
			// datasets is written more than once with the same values.
			foreach (var t in dataset.Trials)
			{
				t.list1Duration = _config.timingConfig.list1Duration;
                t.list2Duration = _config.timingConfig.list2Duration;
                t.delay = _config.timingConfig.delay;
                t.probeDuration = _config.timingConfig.probeDuration;
                t.iti = _config.timingConfig.iti;
			}
		}
		
		public virtual DmccSternbergDataset DatasetWithKey(string key)
		{
			if (!_datasets.ContainsKey(key))
			{
				Debug.LogError("[DmccSternbergDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
				return null;
			}
			
			return _datasets[key];
		}
	}
}
