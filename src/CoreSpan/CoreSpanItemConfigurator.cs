/*
 * Chooses each next trial from the dataset and turns its items into item configs for the views.
 * Configure stores the config and creates Stim, and it must run before UpdateConfiguration because
 * NextTrial reads Config.dataset. UpdateConfiguration takes the previous result's correctness and
 * sequence from the params, asks the dataset for the next trial, builds StimConfigs from it and
 * stores it as Trial. When the dataset returns null, StimConfigs and Trial become null and
 * HasTrial turns false.
 */
using TaskPattern;
using UnityEngine;
namespace CoreSpan {
    public class CoreSpanItemConfigurator : ITaskItemConfigurator {
        private CoreSpanItemConfiguratorConfig Config;
        private int trialIndex;
        private CoreSpanDatasetTrialItemsSet _trial;
        public CoreSpanDatasetTrialItemsSetConfig StimConfigs { get; protected set; }
        public CoreSpanDatasetTrialItemsSet Trial => _trial;
        public bool HasTrial => _trial != null;
        public CoreSpanItemConfig Stim { get; protected set; }
        public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config) {
            Config = config as CoreSpanItemConfiguratorConfig;
            CreateConfigs();
            return this;
        }
        protected virtual void CreateConfigs() {
            if (Stim == null) {
                Stim = new CoreSpanItemConfig();
            }
        }
        public virtual void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams) {
            // Defaults used when there is no previous result, so the first trial is asked for as
            // if the last one were correct with an empty sequence.
            bool previousTrialCorrect = true;
            string previousSequence = "";
            var p = configuratorParams as GeneralTaskItemConfiguratorParams;
            trialIndex = p.trialIndex;
            
            if (p?.trialResult != null) {
                var trialResult = p.trialResult as CoreSpan.CoreSpanTaskTrialResult;
                previousTrialCorrect = trialResult.isCorrect;
                previousSequence = trialResult.sequence;
            }
            Debug.Log("update configuration");
            // NextTrial runs before SetStim, and _trial is set afterwards, so HasTrial reflects
            // the newly chosen trial.
            var trial = NextTrial(previousTrialCorrect, previousSequence);
            SetStim(trial);
            _trial = trial;
            SetResponses();
        }

        protected CoreSpanDatasetTrialItemsSet NextTrial(bool previousTrialCorrect, string previousSequence) {
            return Config.dataset.NextTrial(previousTrialCorrect, previousSequence);
        }

        protected virtual void SetStim(CoreSpanDatasetTrialItemsSet nextTrial) {
            // A null trial clears StimConfigs, which together with HasTrial being false marks that
            // no trial is left.
            if (nextTrial == null) {
                StimConfigs = null;
                return;
            }
            StimConfigs = new CoreSpanDatasetTrialItemsSetConfig();
            for (int i = 0; i < nextTrial.items.Count; i++) {
                StimConfigs = TrialSetConfig(nextTrial);
            }
        }
        
        /// <summary>
        /// Builds one item config per dataset item, in the items' list order.
        /// </summary>
        private CoreSpanDatasetTrialItemsSetConfig TrialSetConfig(CoreSpanDatasetTrialItemsSet trialSet) {
            var configs = new CoreSpanDatasetTrialItemsSetConfig();
            for (int i = 0; i < trialSet.items.Count; i++) {
                configs.itemConfigs.Add(StimConfig(trialSet.items[i]));
            }
            return configs;
        }

        /// <summary>
        /// Copies the letter-number string and presentation order from the dataset item.
        /// </summary>
        protected CoreSpanItemConfig StimConfig(CoreSpanDatasetItem item) {
            return new CoreSpanItemConfig {
                configuredLetterNumberString = item.letterNumberString,
                presentOrder = item.presentOrder
            };
        }

        /// <summary>
        /// Empty hook for subclasses to prepare responses after the stimulus is set.
        /// </summary>
        protected virtual void SetResponses() {
            
        }
    }
}
