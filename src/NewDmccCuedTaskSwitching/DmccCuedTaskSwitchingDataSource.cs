/*
 * Loads this task's trial list from one JSON asset and builds named datasets from it: a default
 * set, three practice sets, three remedial sets that reuse the practice index lists, and an empty
 * tutorial set. Configure must run before DatasetWithKey, because it is what fills the dictionary.
 * After the sets are built, the durations from the timing config are copied into every trial of
 * each set except the tutorial set.
 */
using System.Collections.Generic;
using NewMuri;
using TaskPattern;
using UnityEngine;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingDataSource : ITaskDataSource
  {
    private DmccCuedTaskSwitchingDataSourceConfig _config;
    private Dictionary<string, DmccCuedTaskSwitchingDataset> _datasets;
    
    public void Configure(ITaskDataSourceConfig config)
    {
      _config = config as DmccCuedTaskSwitchingDataSourceConfig;
      CreateDataSets();
    }
    
    private void CreateDataSets()
    {
      var loader = new DmccCuedTaskSwitchingDatasetConfigLoader();
      // One loader parse serves every dataset, so all sets take their items from the same parsed
      // list and hold the same item objects.
      loader.Load(null,
        _config.datasetSourceAssetSet
          .GetJsonText(_config.datasetId, 
            _config.trialJsonFile));
      _datasets = new Dictionary<string, DmccCuedTaskSwitchingDataset>();
      _datasets.Add("default", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedTrials, loader)
          .CreateEvaluator());
      _datasets.Add("practice", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials, loader)
          .CreateEvaluator());
      _datasets.Add("practice2", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials2, loader)
          .CreateEvaluator());
      _datasets.Add("practice3", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials3, loader)
          .CreateEvaluator());
      // The remedial sets use the same index strings as practice, practice2 and practice3, so each
      // one holds the same trials as its practice counterpart.
      _datasets.Add("remedial", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials, loader)
          .CreateEvaluator());
      _datasets.Add("remedial2", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials2, loader)
          .CreateEvaluator());
      _datasets.Add("remedial3", 
        new DmccCuedTaskSwitchingDataset()
          .CreateTrials(_config.fixedPracticeTrials3, loader)
          .CreateEvaluator());
      _datasets.Add("tutorial", 
        new DmccCuedTaskSwitchingDataset()
          .CreateZeroTrials()
          .CreateEvaluator());
      // Datasets share item objects, so timing applied to one set also reaches items held by
      // another; every call copies the same config values, so repeated calls leave the same
      // result.
      ApplyTiming(_datasets["default"]);
      ApplyTiming(_datasets["practice"]);
      ApplyTiming(_datasets["remedial"]);
      ApplyTiming(_datasets["practice2"]);
      ApplyTiming(_datasets["remedial2"]);
      ApplyTiming(_datasets["practice3"]);
      ApplyTiming(_datasets["remedial3"]);
    }
 
    private void ApplyTiming(DmccCuedTaskSwitchingDataset dataset)
    {
      foreach (var t in dataset.Trials)
      {
        t.cueDuration = _config.timingConfig.cueDuration;
        t.delayDuration = _config.timingConfig.delayDuration;
        t.probeDuration = _config.timingConfig.probeDuration;
        t.feedbackDuration = _config.timingConfig.feedbackDuration;
        t.itiDuration = _config.timingConfig.itiDuration;
      }
    }
 
    /// <summary>
    /// An unknown key logs an error and returns null, so callers must check the result.
    /// </summary>
    public virtual DmccCuedTaskSwitchingDataset DatasetWithKey(string key)
    {
      if (!_datasets.ContainsKey(key))
      {
        Debug.LogError("[DmccCuedTaskSwitchingDataSource] DatasetWithKey - " +
                       $"ERROR: invalid key: {key}\n");
        return null;
      }
      return _datasets[key];
    }
  }
}
