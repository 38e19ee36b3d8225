/*
 * Loads the trial JSON once, on Configure, and builds a fixed table of datasets that builders
 * fetch by key. The keys are the configured assessment id, "practice", "remedial", "practice2",
 * "remedial2" and "tutorial". The practice and remedial pair share one fixed-trial list, as do
 * practice2 and remedial2, and "tutorial" holds zero trials. Every dataset with trials then gets
 * the configured inter-trial duration. Configure must run before DatasetWithKey, which is
 * otherwise reading a null table.
 */
using System.Collections.Generic;

using UnityEngine;
using TaskPattern;

using Downloadable;
using NewMuri;

namespace NewMuriMulti
{
public class MuriMultiDataSource : TaskPattern.ITaskDataSource
{
  /** PUBLIC **/

  public void Configure(TaskPattern.ITaskDataSourceConfig config)
  {
    // The as-cast yields null for any other config type, and CreateDataSets then fails on its
    // first field access.
    _config = config as MuriMultiDataSourceConfig;

    CreateDataSets();
  }

  /** PRIVATE **/

  private MuriMultiDataSourceConfig _config;
  private Dictionary<string, MuriMultiDataset> _datasets;

  private void CreateDataSets()
  {
      DatasetSourceAssetSet datasetSourceAssetSet = _config.datasetSourceAssetSet;
      string jsonText = datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile.DownloadPath);

      // One parse serves every dataset below, so all of them draw their items from the same
      // loader.
      DatasetConfigLoader loader = new MuriMultiDatasetConfigLoader().Load(null, jsonText);
      _datasets = new Dictionary<string, MuriMultiDataset>();

      // Dictionary.Add throws if datasetId equals one of the fixed keys added below, such as
      // "practice". Datasets hold references to the loader's item objects rather than copies, so
      // an item picked by two datasets is the same object in both.
      _datasets.Add(_config.datasetId, new MuriMultiDataset().CreateTrials(_config.fixedTrials, loader as MuriMultiDatasetConfigLoader).CreateEvaluator());
      _datasets.Add("practice", new MuriMultiDataset().CreateTrials(_config.fixedPracticeTrials, loader as MuriMultiDatasetConfigLoader).CreateEvaluator());
      _datasets.Add("remedial", new MuriMultiDataset().CreateTrials(_config.fixedPracticeTrials, loader as MuriMultiDatasetConfigLoader).CreateEvaluator());

      _datasets.Add("practice2", new MuriMultiDataset().CreateTrials(_config.fixedPractice2Trials, loader as MuriMultiDatasetConfigLoader).CreateEvaluator());
      _datasets.Add("remedial2", new MuriMultiDataset().CreateTrials(_config.fixedPractice2Trials, loader as MuriMultiDatasetConfigLoader).CreateEvaluator());

      // The tutorial dataset gets no trials and is therefore left out of ApplyTiming below.
      _datasets.Add("tutorial", new MuriMultiDataset().CreateZeroTrials().CreateEvaluator());

      ApplyTiming(_datasets[_config.datasetId]);
      ApplyTiming(_datasets["practice"]);
      ApplyTiming(_datasets["remedial"]);
      ApplyTiming(_datasets["practice2"]);
      ApplyTiming(_datasets["remedial2"]);
  }

  /// <summary>
  /// Overwrites every trial's itiDuration with the configured value, replacing the 0.25 default
  /// that the loader assigns.
  /// </summary>
  private void ApplyTiming(MuriMultiDataset dataset)
  {
      foreach (MuriMultiDatasetItem trial in dataset.Trials)
      {
          trial.itiDuration = _config.timingConfig.itiDuration;
      }
  }

  public virtual MuriMultiDataset DatasetWithKey(string key)
  {
    // An unknown key logs an error and returns null. Builders that then read the dataset's Trials
    // will fail on that null.
    if (!_datasets.ContainsKey(key))
    {
      Debug.LogError($"[MuriMultiDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
      return null;
    }

    return _datasets[key];
  }
}

public class MuriMultiDataSourceConfig : TaskPattern.ITaskDataSourceConfig
{
  public string datasetId;
  public DatasetSourceAssetSet datasetSourceAssetSet;
  
  public MuriMultiTimingConfig timingConfig;
  public string fixedTrials;
  public string fixedPracticeTrials;
  public string fixedPractice2Trials;

  public DownloadableJsonFile trialJsonFile;
  }
}
