/*
 * Turns a trial index into display settings. Configure stores the dataset and stimulus set and
 * creates one reusable settings object. Each Update looks up the trial, then copies its text,
 * colours resolved through the stimulus set, durations and button labels into that same object.
 * Configure must run before Update, and StimConfig and ResponseConfig both return the one shared
 * object.
 */
using System;
using TaskPattern;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfigurator : ITaskItemConfigurator
    {
        private DmccCuedTaskSwitchingItemConfiguratorConfig _config;
        private DmccCuedTaskSwitchingDatasetItem _trial;
        public DmccCuedTaskSwitchingDatasetItem Trial { get { return _trial; } }

        private DmccCuedTaskSwitchingItemConfig _stim;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccCuedTaskSwitchingItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            // The null checks keep the existing object on repeated Configure calls, so anything
            // holding it still sees later updates.
            if (_stim == null) { _stim = new DmccCuedTaskSwitchingItemConfig(); }
            if (_stim.timingConfig == null) { _stim.timingConfig = new DmccCuedTaskSwitchingTimingConfig(); }
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // On an out-of-range index the trial becomes null, HasItemConfig turns false, and the
            // settings object keeps the previous trial's values.
            if (!SetTrial(configParams.trialIndex)) { return; }
            SetStim();
            SetResponses();
        }

        public bool HasItemConfig { get { return _trial != null; } }

        public DmccCuedTaskSwitchingItemConfig StimConfig { get { return _stim; } }
        public DmccCuedTaskSwitchingItemConfig ResponseConfig { get { return _stim; } }
        public DmccCuedTaskSwitchingDatasetItem TrialConfig { get { return _trial; } }

        protected virtual bool SetTrial(int trialIndex)
        {
            DmccCuedTaskSwitchingDataset dataset = _config.dataset;
            // Valid indexes run from 0 to Trials.Count - 1; with an empty dataset, such as the
            // tutorial one, every index fails.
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
            // Colour names from the JSON are looked up in the stimulus set; what an unknown name
            // yields depends on GetNamedColor.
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
            // The probe duration is set with the responses.
            _stim.timingConfig.probeDuration = _trial.probeDuration;
            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
    }
}
