using System.Collections.Generic;
using System.Linq;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Turns the trial at the sequence index into the views' item config: each stimulus element
    /// with its sprite from the stimulus set (by shape, colour, orientation and edge), labels and
    /// timing, and each answer with its image, label and timing. One item config object is reused
    /// for every trial and shared by the stimulus and response views.
    /// </summary>
    public class MuriMultiItemConfigurator : ITaskItemConfigurator
    {
        private MuriMultiItemConfiguratorConfig _config;
        private MuriMultiDatasetItem _trial;
        private MuriMultiItemConfig _item;

        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            _config = config as MuriMultiItemConfiguratorConfig;
            if (_item == null)
            {
                _item = new MuriMultiItemConfig { timingConfig = new MuriMultiTimingConfig() };
            }
            return this;
        }

        /// <summary>
        /// An index outside the dataset clears the trial, which ends the task.
        /// </summary>
        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            List<MuriMultiDatasetItem> trials = _config.dataset.Trials;
            if (configParams.trialIndex < 0 || configParams.trialIndex >= trials.Count)
            {
                _trial = null;
                return;
            }

            _trial = trials[configParams.trialIndex];
            SetStim();
            SetResponses();
        }

        public bool HasItemConfig => _trial != null;
        public MuriMultiItemConfig StimConfig => _item;
        /// <summary>
        /// The same object as StimConfig.
        /// </summary>
        public MuriMultiItemConfig ResponseConfig => _item;
        public MuriMultiDatasetItem TrialConfig => _trial;

        protected virtual void SetStim()
        {
            MuriMultiStimulusSet stimulusSet = _config.stimulusSet;
            _item.stimALabel = _trial.stimA;
            _item.stimBLabel = _trial.stimB;
            _item.probeLabel = _trial.probe;
            _item.colorDictionary = _trial.colorDictionary;
            _item.timingConfig.itiDuration = _trial.itiDuration;
            _item.stimConfigs = _trial.stimulusItems.Select(s => new StimConfig
            {
                slotName = s.slotName,
                sprite = stimulusSet.GetStimulus(s.shapeName, s.colorName, s.orientationName, s.edgeName),
                label = s.label,
                fixationTiming = s.fixationTiming,
                topLabel = s.topLabel,
                bottomLabel = s.bottomLabel,
                bottomLabelColor = s.bottomLabelColor
            }).ToList();
        }

        /// <summary>
        /// The answers keep the trial file's order, which is the index an answer is scored by.
        /// </summary>
        protected virtual void SetResponses()
        {
            MuriMultiStimulusSet stimulusSet = _config.stimulusSet;
            _item.responseConfigs = _trial.responseItems.Select(r => new ResponseConfig
            {
                state = r.state,
                sprite = stimulusSet.GetResponseImage(r.imageName),
                label = r.label,
                timing = r.timing,
                position = r.position
            }).ToList();
        }
    }
}
