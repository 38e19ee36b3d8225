namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubItemConfigurator</c> implements the <c>ITaskItemConfigurator</c> interface to provide
    /// an updated <c>ITaskItemConfig</c> for every trial. This object may maintain state to
    /// determine the next trial.
    /// </summary>
    public class MuriHubItemConfigurator : ITaskItemConfigurator
    {
        private MuriHubItemConfiguratorConfig _config;
        private MuriHubDatasetItem _trial;
        private MuriHubItemConfig _stim;

        public MuriHubDatasetItem Trial => _trial;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as MuriHubItemConfiguratorConfig;

            // Only allocates _stim once, so repeated Configure calls reuse the same item config
            // object.
            CreateStimRespItemConfigs();
            return this;
        }

        // states is skipped since we are not transitioning per trial
        protected virtual void CreateStimRespItemConfigs()
        {
            if (_stim is null) _stim = new MuriHubItemConfig();
        }

        // params used to determine which trial to use
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // handle lookup of the trial,
            // - cache state in case we move beyond the trial loaded
            // - also gives us the ability to revisit the trial later
            if (!SetTrial(configParams.trialIndex)) return;

            // SetStim and SetResponses need _trial, so they run only when SetTrial found a trial.
            SetStim();
            SetResponses();
        }

        /// <summary>
        /// True when the last Update was given an index past the end, or before any Update has run.
        /// </summary>
        public bool HasNoMoreTrials => _trial is null;
        public MuriHubItemConfig StimConfig => _stim;
        public MuriHubItemConfig ResponseConfig => _stim;
        public MuriHubDatasetItem TrialConfig => _trial;


        // order the dataset from this dataset source

        protected virtual bool SetTrial(int trialIndex)
        {
            // use the default dataset in the data source
            MuriHubDataset dataset = _config.dataset;
            // trial is done when we reach the end of the trial set:
            if (trialIndex < 0 || trialIndex >= dataset.Trials.Count)
            {
                // Clearing _trial is what signals the end of the trial list through
                // HasNoMoreTrials.
                _trial = null;
                return false;
            }

            _trial = dataset.Trials[trialIndex];

            return true;
        }

        protected virtual void SetStim()
        {
            // Missing cue or probe keys in the stimulus set make these lookups throw.
            _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
            _stim.image = _config.stimulusSet.GetProbe(_trial.probe);
            _stim.stimDisplayTime = _trial.stimDisplayTime;
            _stim.trialTimoutTime = _trial.trialTimoutTime;
        }

        protected virtual void SetResponses()
        {
            // A correctResponse of 0 marks a no-response trial.
            _stim.isNoResponse = _trial.correctResponse == 0;
            
            if (_stim.isNoResponse)
            {
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("NA");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("NA");
            }
            else
            {
                // Button A is non-match (index 0) and B is match (index 1), so the button order
                // sets the selected index.
                _stim.choiceA = _config.stimulusSet.GetRespTypeLabel("non_match");
                _stim.choiceB = _config.stimulusSet.GetRespTypeLabel("match");
            }
        }

    }
}
