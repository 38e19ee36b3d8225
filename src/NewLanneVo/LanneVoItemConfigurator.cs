using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Takes the phase dataset's next trial (in order, or as its item selector draws them) and
    /// copies it into one reused item config: the left and right stimulus sprites and the two
    /// response labels. The trial index is not read; the dataset decides when the trials run out.
    /// </summary>
    public class LanneVoItemConfigurator : ITaskItemConfigurator
    {
        private LanneVoItemConfiguratorConfig _config;
        private LanneVoDatasetItem _trial;
        private LanneVoItemConfig _item;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as LanneVoItemConfiguratorConfig;
            if (_item == null)
            {
                _item = new LanneVoItemConfig();
            }
            return this;
        }

        /// <summary>
        /// When the dataset has no more trials, HasItemConfig turns false and the item config keeps
        /// the previous trial's values.
        /// </summary>
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            _trial = _config?.dataset?.NextTrial() as LanneVoDatasetItem;
            if (_trial == null)
            {
                return;
            }

            _item.stimLeft = _config.stimulusSet != null ? _config.stimulusSet.GetStimulus(_trial.stimLeft) : null;
            _item.stimRight = _config.stimulusSet != null ? _config.stimulusSet.GetStimulus(_trial.stimRight) : null;
            _item.choiceA = _trial.resp1;
            _item.choiceB = _trial.resp2;
        }

        public bool HasItemConfig => _trial != null;

        /// <summary>
        /// The dataset item of the current trial.
        /// </summary>
        public LanneVoDatasetItem TrialConfig => _trial;

        public LanneVoItemConfig StimConfig => _item;

        /// <summary>
        /// The same object as StimConfig: the response labels live beside the stimuli.
        /// </summary>
        public LanneVoItemConfig ResponseConfig => _item;
    }
}
