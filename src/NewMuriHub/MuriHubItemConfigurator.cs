/*
 * Maps a trial index to its dataset item and fills one reused display object from it. Configure
 * must run first, because it stores the dataset and stimulus set and creates that object. Each
 * Update then replaces the current trial and rewrites the object's fields, or clears the trial
 * when the index is out of range.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubItemConfigurator: ITaskItemConfigurator
    {
        MuriHubItemConfiguratorConfig _config;
        MuriHubDatasetItem _trial;
        MuriHubItemConfig _stim;
        
        public MuriHubDatasetItem Trial => _trial;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as MuriHubItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            if (_stim == null)
            {
                _stim = new MuriHubItemConfig();
            }
        }
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // An out-of-range index leaves the display object unchanged and marks the end of the
            // trials.
            if (!SetTrial(configParams.trialIndex))
            {
                return;
            }

            SetStim();
            SetResponses();
        }

        public bool HasNoMoreTrials => _trial == null;
        public MuriHubItemConfig StimConfig => _stim;
        /// <summary>
        /// Both properties return the same object, so a view holding it sees the values written by
        /// the next Update.
        /// </summary>
        public MuriHubItemConfig ResponseConfig => _stim;
        public MuriHubDatasetItem TrialConfig => _trial;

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
            _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
            _stim.image = _config.stimulusSet.GetProbe(_trial.probe);
            _stim.stimDisplayTime = _trial.stimDisplayTime;
            _stim.trialTimoutTime = _trial.trialTimoutTime;
        }

        protected virtual void SetResponses()
        {
            // correctResponse 0 marks a trial that needs no answer, and both buttons then show the
            // "NA" label. Otherwise A is non-match and B is match, which fits the evaluator's
            // index + 1 scoring.
            _stim.isNoResponse = _trial.correctResponse == 0;

            if (_stim.isNoResponse)
            {
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("NA");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("NA");
            }
            else
            {
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("non_match");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("match");
            }
        }
    }
}
