/*
 * Maps a trial index to the settings for that trial. Configure stores the config and creates one
 * reusable DmccAxCptItemConfig with its own timing object. Each Update then picks the trial from
 * the configured dataset, copies its stimulus, response and timing values into that same object,
 * and builds a fresh DmccAxCptTaskTrialConfig. StimConfig and ResponseConfig both expose that
 * single object, so anyone reading it sees it change on the next Update.
 */
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;



namespace DmccAxCpt {
    public class DmccAxCptItemConfigurator : ITaskItemConfigurator
    {
        private DmccAxCptItemConfiguratorConfig _config;

        private DmccAxCptDatasetItem _trial;
        private DmccAxCptItemConfig _stim;
        public DmccAxCptDatasetItem Trial => _trial;
        public ITaskTrialConfig TaskTrialConfig { get; set; }


        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccAxCptItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        protected virtual void CreateStimRespItemConfigs()
        {
            // The object is created only once, so repeated Configure calls keep the same instance
            // and any references already held to it.
            if (_stim == null) { _stim = new DmccAxCptItemConfig(); }

            var sr = _stim;
            if (sr.timingConfig == null) { sr.timingConfig = new DmccAxCptTimingConfig();
            }
        }


        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // For an index outside the dataset, _trial is cleared and the stim object keeps the
            // previous trial's values; HasItemConfig then reports false.
            if (!SetTrial(configParams.trialIndex)) { return; }

            // SetStim fills every timing field except probeDuration, which SetResponses sets, so
            // both must run to get a complete timing config.
            SetStim();
            SetResponses();
            SetTrialConfig();
        }

        public bool HasItemConfig => (_trial != null);

        public DmccAxCptItemConfig StimConfig => _stim;

        public DmccAxCptItemConfig ResponseConfig => _stim;

        public DmccAxCptDatasetItem TrialConfig => _trial;

        protected virtual void SetTrialConfig()
        {
            TaskTrialConfig =
                new DmccAxCptTaskTrialConfig() {
                UsesElements = Trial.HasTrialElements,
                TrialElementConfigs = Trial.trialElements,
                ViewElementsProvider = _config.viewElementsProvider
            };
        }
        /// <summary>
        /// Valid indices run from 0 to Trials.Count-1. With the empty tutorial dataset, every index
        /// is out of bounds.
        /// </summary>
        protected virtual bool SetTrial(int trialIndex)
        {
            var datasetTrials = _config.dataset;
            var outOfBounds = ((trialIndex < 0) || (trialIndex >= datasetTrials.Trials.Count));
            if (outOfBounds)
            {
                _trial = null;
                return false;
            }

            _trial = datasetTrials.Trials[trialIndex];
            return true;
        }
        
        protected virtual void SetStim()
        {
            _stim.cue = _trial.cue;
            _stim.probe = _trial.probe;
            _stim.borderColor = _trial.borderColorObject;
            _stim.bcPosition = PositionOffset();
            
            _stim.timingConfig.cueDuration = _trial.cueDuration;
            _stim.timingConfig.delayDuration = _trial.delayDuration;
            _stim.timingConfig.borderDuration = _trial.borderDuration;
            _stim.timingConfig.itiDuration = _trial.itiDuration;
            _stim.timingConfig.response1Timeout = _trial.response1Timeout;
            _stim.timingConfig.response2Timeout = _trial.response2Timeout;
        }

        /// <summary>
        /// "center" gives 0, "up" gives 1, and any other value, including "down" or null, gives -1.
        /// </summary>
        private int PositionOffset()
        {
            if (_trial.bcPosition == "center")
            {
                return 0;
            }
            return _trial.bcPosition == "up" ? 1 : -1;
        }

        protected virtual void SetResponses()
        {
            _stim.timingConfig.probeDuration = _trial.probeDuration;
            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
        
    }
}
