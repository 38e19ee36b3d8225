using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Draws the phase's next trial from its dataset (in order, or by the dataset's selector and
    /// limits) and copies it into one reused item config before the trial is presented. The trial
    /// index is not used; no trial left ends the phase.
    /// </summary>
    public class DmccStroopItemConfigurator : ITaskItemConfigurator
    {
        private DmccStroopItemConfiguratorConfig _config;
        private DmccStroopDatasetItem _trial;
        private DmccStroopItemConfig _stim;

        public DmccStroopDatasetItem Trial => _trial;
        public bool HasItemConfig => _trial != null;
        public DmccStroopItemConfig StimConfig => _stim;
        /// <summary>
        /// The same object as StimConfig.
        /// </summary>
        public DmccStroopItemConfig ResponseConfig => _stim;
        public DmccStroopDatasetItem TrialConfig => _trial;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as DmccStroopItemConfiguratorConfig;
            if (_stim == null)
            {
                _stim = new DmccStroopItemConfig();
            }
            return this;
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            _trial = _config.dataset.NextTrial() as DmccStroopDatasetItem;
            if (_trial == null)
            {
                return;
            }

            SetStim();
            SetResponses();
        }

        /// <summary>
        /// The trial's ink colour name must be a key of the stimulus set.
        /// </summary>
        protected virtual void SetStim()
        {
            _stim.stimLabel = _trial.stimLabel;
            _stim.stimColor = _config.stimulusSet.GetColor(_trial.stimColor);
            _stim.stimulusDuration = _trial.stimulusDuration;
            _stim.blankDuration = _trial.blankDuration;
        }

        protected virtual void SetResponses()
        {
            _stim.responseColors = _config.stimulusSet.responseColors;
        }
    }
}
