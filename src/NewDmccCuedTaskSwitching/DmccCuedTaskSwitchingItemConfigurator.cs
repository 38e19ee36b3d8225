/*
 * Turns the trial at a given index into the stimulus and response settings that the views display.
 * Configure must run first: it stores the dataset and stimulus set and creates a single settings
 * object that later Update calls overwrite in place. Update picks the trial, then copies its text,
 * resolved colors, durations and labels into that object.
 */
using UnityEngine;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingItemConfigurator : TaskPattern.ITaskItemConfigurator
  {
    private DmccCuedTaskSwitchingItemConfiguratorConfig _config;

    private DmccCuedTaskSwitchingDatasetItem _trial;
    private DmccCuedTaskSwitchingItemConfig _stim;

    public DmccCuedTaskSwitchingDatasetItem Trial => _trial;
    
    public virtual TaskPattern.ITaskItemConfigurator Configure(
      TaskPattern.ITaskItemConfiguratorConfig config)
    {
      _config = config as DmccCuedTaskSwitchingItemConfiguratorConfig;
      CreateStimRespItemConfigs();
      return this;
    }
    
    protected virtual void CreateStimRespItemConfigs()
    {
      // The settings object is made only once, so repeated Configure calls keep and reuse it.
      if (_stim == null) _stim = 
        new DmccCuedTaskSwitchingItemConfig();

      var stim = _stim;
      if (stim.timingConfig == null)
        stim.timingConfig = new DmccCuedTaskSwitchingTimingConfig();
    }

    public virtual void Update(TaskPattern.GeneralTaskItemConfiguratorParams configParams)
    {
      // An out-of-range index clears the current trial and leaves the settings object holding the
      // previous trial's values; HasItemConfig then reports false.
      if (!SetTrial(configParams.trialIndex))
        return;
      SetStim();
      SetResponses();
    }
    
    public bool HasItemConfig => _trial != null;
    /// <summary>
    /// StimConfig and ResponseConfig return the same object.
    /// </summary>
    public DmccCuedTaskSwitchingItemConfig StimConfig => _stim;
    public DmccCuedTaskSwitchingItemConfig ResponseConfig => _stim;
    public DmccCuedTaskSwitchingDatasetItem TrialConfig => _trial;
    
    protected virtual bool SetTrial(int trialIndex)
    {
      
      var dataset = _config.dataset;
      if (trialIndex < 0 || trialIndex >= dataset.Trials.Count)
      {
        _trial = null;
        return false;
      }
      _trial = dataset.Trials[trialIndex];
      return true;
    }

    protected virtual void SetStim()
    {
      _stim.cue = _trial.cue;
      // Color names from the trial are looked up in the stimulus set.
      _stim.cueColor = _config.stimulusSet.GetNamedColor(_trial.cueColor);
      _stim.probe = _trial.probe;
      _stim.probeColor = _config.stimulusSet.GetNamedColor(_trial.probeColor);
      _stim.timingConfig.cueDuration = _trial.cueDuration;
      _stim.timingConfig.delayDuration = _trial.delayDuration;
      _stim.timingConfig.feedbackDuration = _trial.feedbackDuration;
      _stim.timingConfig.itiDuration = _trial.itiDuration;
    }

    protected virtual void SetResponses()
    {
      _stim.timingConfig.probeDuration = _trial.probeDuration;
      _stim.button1Label = _trial.button1Label;
      _stim.button2Label = _trial.button2Label;
    }
  }
}
