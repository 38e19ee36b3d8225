/*
 * Turns a trial index into the configuration the views read. Configure creates one item config
 * object, and it is reused for every trial. Each Update looks up the trial in the configured
 * dataset and copies its words, probe, labels and timing into that object. StimConfig and
 * ResponseConfig return the same object, so every holder sees each update. For an out-of-range
 * index, Trial becomes null and the config keeps the previous trial's values.
 */
using TaskPattern;

namespace NewDmccSternberg
{
    public class DmccSternbergItemConfigurator : ITaskItemConfigurator
    {
        private DmccSternbergItemConfiguratorConfig _config;

        private DmccSternbergDatasetItem _trial;

        public DmccSternbergDatasetItem Trial 	{ get { return _trial; } }

        //Configure
        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            // Configure must run before Update, since SetTrial reads _config.dataset.
            _config = config as DmccSternbergItemConfiguratorConfig;
            CreateStimRespItemConfigs();
            return this;
        }

        DmccSternbergItemConfig _stim;

        protected virtual void CreateStimRespItemConfigs()
        {
            // _stim is created once and then reused, so references handed out earlier keep seeing
            // later updates.
            if (_stim == null)
            {
                //standard object
                _stim = new DmccSternbergItemConfig();
            }

            //add timing config if doesn't exist
            if (_stim.timingConfig == null) _stim.timingConfig = new DmccSternbergTimingConfig();
        }

        public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
        {
            // On a bad index the stim config is left untouched and HasItemConfig turns false.
            if (!SetTrial(configParams.trialIndex))
            {
                return;
            }

            SetStim();
            SetResponses();
        }

        public bool HasItemConfig { get { return _trial != null; } }
        public DmccSternbergItemConfig StimConfig { get { return _stim; } }
        public DmccSternbergItemConfig ResponseConfig { get { return _stim; } } //same as stim config

        public DmccSternbergDatasetItem TrialConfig { get { return _trial; } }

        protected virtual bool SetTrial(int trialIndex)
        {
            DmccSternbergDataset dataset = _config.dataset;

            // Example: with 3 trials, index 3 or -1 clears _trial and returns false.
            if (trialIndex < 0 || trialIndex >= dataset.Trials.Count)
            {
                // bad trial params index, no trial was set
                _trial = null;
                return false;
            }

            _trial = dataset.Trials[trialIndex];
            return true;
        }

        protected virtual void SetStim()
        {
            // The lists are assigned, not copied, so edits through _stim or Trial change the
            // dataset item itself.
            _stim.list1 = _trial.list1;
            _stim.list2 = _trial.list2;
            _stim.probe = _trial.probe;
            _stim.timingConfig.list1Duration = _trial.list1Duration;
            _stim.timingConfig.list2Duration = _trial.list2Duration;
            _stim.timingConfig.delay = _trial.delay;
            _stim.timingConfig.iti = _trial.iti;
        }

        protected virtual void SetResponses()
        {
            // Update calls SetStim and then this, so the config is complete only after both have
            // run.
            _stim.timingConfig.probeDuration = _trial.probeDuration;
            _stim.button1Label = _trial.button1Label;
            _stim.button2Label = _trial.button2Label;
        }
    }
}
