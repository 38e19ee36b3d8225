using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Takes the phase dataset's next trial (in order, or as its item selector draws them) and
    /// copies it into one reused item config: the stimulus word and the two response words with
    /// their ink colours from the stimulus set. The trial index is not read; the dataset decides
    /// when the trials run out.
    /// </summary>
    public class VelveTorItemConfigurator : ITaskItemConfigurator
    {
        private VelveTorItemConfiguratorConfig _config;
        private VelveTorDatasetItem _trial;
        private VelveTorItemConfig _item;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as VelveTorItemConfiguratorConfig;
            if (_item == null)
            {
                _item = new VelveTorItemConfig();
            }
            return this;
        }

        /// <summary>
        /// When the dataset has no more trials, HasItemConfig turns false and the item config keeps
        /// the previous trial's values.
        /// </summary>
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            _trial = _config?.dataset?.NextTrial() as VelveTorDatasetItem;
            if (_trial == null)
            {
                return;
            }

            _item.stimWord = _trial.stimWord;
            _item.stimColor = _config.stimulusSet.GetInkColor(_trial.stimColor);
            _item.choiceA = _trial.resp1Word;
            _item.choiceAColor = _config.stimulusSet.GetInkColor(_trial.resp1Color);
            _item.choiceB = _trial.resp2Word;
            _item.choiceBColor = _config.stimulusSet.GetInkColor(_trial.resp2Color);
        }

        public bool HasItemConfig => _trial != null;

        /// <summary>
        /// The dataset item of the current trial.
        /// </summary>
        public VelveTorDatasetItem TrialConfig => _trial;

        public VelveTorItemConfig StimConfig => _item;

        /// <summary>
        /// The same object as StimConfig: the response words live beside the stimulus.
        /// </summary>
        public VelveTorItemConfig ResponseConfig => _item;
    }
}
