/*
 * Maps a dataset trial index onto one shared DmccAxCptItemConfig and a fresh trial config.
 * Configure must run first: it stores the dataset and creates the item config with its timing
 * config. Each Update selects the trial. Only when the index is valid does it copy the trial's
 * cue, probe, border, position, timings and button labels, then build the trial config, in that
 * order.
 */
using TaskPattern;
using DmccAxCpt;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Turns a trial index into the stimulus, response and trial settings; one reused item config
    /// is overwritten on every trial.
    /// </summary>
    public class DmccAxCptItemConfigurator : ITaskItemConfigurator
    {
        private DmccAxCptItemConfiguratorConfig _config;

        private DmccAxCptDatasetItem _trial;
        /// <summary>
        /// This single object is returned as both StimConfig and ResponseConfig, and each valid
        /// Update overwrites it in place, so anyone holding it sees the newest trial's values.
        /// </summary>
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
            // Each object is created only once, so calling Configure again keeps the same item and
            // timing config.
            if (_stim == null)
            {
                _stim = new DmccAxCptItemConfig();
            }
            if (_stim.timingConfig == null)
            {
                _stim.timingConfig = new DmccAxCptTimingConfig();
            }
        }

        /// <summary>
        /// An index outside the dataset clears the trial and leaves the item and trial config
        /// unchanged.
        /// </summary>
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            if (!SetTrial(configParams.trialIndex))
            {
                return;
            }

            // SetStim and SetResponses fill _stim first, because SetTrialConfig passes on
            // _stim.timingConfig itself, not a copy.
            SetStim();
            SetResponses();
            SetTrialConfig();
        }

        /// <summary>
        /// This is false after an out-of-range index, since SetTrial then clears _trial.
        /// </summary>
        public bool HasItemConfig => _trial != null;

        public DmccAxCptItemConfig StimConfig => _stim;

        public DmccAxCptItemConfig ResponseConfig => _stim;

        public DmccAxCptDatasetItem TrialConfig => _trial;

        /// <summary>
        /// A correct probe answer of 0 or less means no answer is the right one.
        /// </summary>
        protected virtual void SetTrialConfig()
        {
            // A new trial config is made for each trial, but its timingConfig is the shared object
            // that the next Update overwrites. For example, correct 0 or -1 gives CorrectTimeOut
            // true, and correct 1 gives false.
            TaskTrialConfig = new DmccAxCptTaskTrialConfig
            {
                timingConfig = _stim.timingConfig,
                cueCorrectResponse = _trial.cueCorrectResponse,
                CorrectResponse = _trial.correct,
                CorrectTimeOut = _trial.correct <= 0
            };
        }

        protected virtual bool SetTrial(int trialIndex)
        {
            var dataset = _config.dataset;
            // For example, with 10 trials, indices 0 to 9 select a trial, while -1 or 10 fail.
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
            _stim.probe = _trial.probe;
            _stim.borderColor = _trial.borderColorObject;
            _stim.bcPosition = PositionOffset();

            _stim.timingConfig.cueDuration = _trial.cueDuration;
            _stim.timingConfig.delayDuration = _trial.delayDuration;
            _stim.timingConfig.borderDuration = _trial.borderDuration;
            _stim.timingConfig.itiDuration = _trial.itiDuration;
            _stim.timingConfig.response1Timeout = _trial.response1Timeout;
            _stim.timingConfig.response2Timeout = _trial.response2Timeout;
            _stim.timingConfig.fixedStimDuration = _trial.fixedStimDuration;
        }

        private int PositionOffset()
        {
            // Exactly "center" gives 0 and exactly "up" gives 1; any other value, including
            // another casing or null, gives -1.
            if (_trial.bcPosition == "center")
            {
                return 0;
            }
            return _trial.bcPosition == "up" ? 1 : -1;
        }

        protected virtual void SetResponses()
        {
            // The probe duration is set here, after SetStim has filled the other timings on the
            // same timing config.
            _stim.timingConfig.probeDuration = _trial.probeDuration;
            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
    }
}
