/*
 * Turns a trial index into display settings for the Back2 views. Configure stores the dataset and
 * stimulus set and creates one Back2ItemConfig that every trial reuses. Update then selects the
 * trial, maps its cue and probe through the stimulus set, and sets the response labels and
 * timeout. StimConfig and ResponseConfig both return that single object.
 */
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2ItemConfigurator : ITaskItemConfigurator
    {
        private Back2ItemConfiguratorConfig _config;

        private Back2DatasetItem _trial;

        private Back2ItemConfig _stim;

        public Back2DatasetItem Trial { get { return _trial;} }

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as Back2ItemConfiguratorConfig;

            CreateStimRespItemConfigs();

            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            if (_stim == null)
            {
                _stim = new Back2ItemConfig();
            }
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // An out-of-range index clears the trial, so HasNoMoreTrials turns true, and the
            // previous stimulus settings stay as they were.
            if (!SetTrial(configParams.trialIndex))
            {
                return;
            }

            SetStim();
            SetResponses();
        }

        public bool HasNoMoreTrials { get { return _trial == null; } }
        public Back2ItemConfig StimConfig { get { return _stim; } }
        public Back2ItemConfig ResponseConfig { get { return _stim; } }
        public Back2DatasetItem TrialConfig { get { return _trial; } }

        protected virtual bool SetTrial(int trialIndex)
        {
            Back2Dataset dataset = _config.dataset;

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
            _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
            _stim.image = _config.stimulusSet.GetProbe(_trial.probe);

            _stim.stimDisplayTime = _trial.stimDisplayTime;
            // Trials that need a response use the response timeout; others use the no-response
            // timeout. With the item defaults that is 8 against 5.
            _stim.responseTimeOutTime = _trial.correctResponse >= 0 ? _trial.responseTimoutTime : _trial.noResponseRequiredTimeoutTime;
        }

        protected virtual void SetResponses()
        {
            // Only exactly -1 gives NA labels, while SetStim treats any negative value as no
            // response. So a value of -2 gets the shorter timeout but still gets non_match and
            // match buttons.
            _stim.isNoResponse = _trial.correctResponse == -1;

            if (_stim.isNoResponse) {
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("NA");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("NA");
            } else {
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("non_match");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("match");
            }
        }
    }

    public class Back2ItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public Back2Dataset dataset;
        public Back2StimulusSet stimulusSet;
    }
}
