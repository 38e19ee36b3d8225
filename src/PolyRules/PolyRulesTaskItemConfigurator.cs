/*
 * Turns the dataset's next trial into the view model the task view reads. Configure stores the
 * config and must run before UpdateConfiguration. UpdateConfiguration pulls a trial from the
 * dataset and keeps it in CurrentTrial. It then copies the trial's rule set, stimulus, two answers
 * and correct index into one reused PolyRulesTaskViewItemConfig.
 */
using _Tasks._EFMat.Shared.GTP;
using TaskPattern;

namespace PolyRules
{
    public class PolyRulesTaskItemConfigurator : ITaskItemConfigurator
    {
        public PolyRulesTaskViewItemConfig ViewItemConfig { get; private set; }
        public PolyRulesTaskDatasetItem CurrentTrial { get; private set; }
        private PolyRulesTaskItemConfiguratorConfig Config { get; set; }


        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            var conf = config.CastToConcreteType<PolyRulesTaskItemConfiguratorConfig>();
            Config = conf;
            // Returns itself so the call can be chained.
            return this;
        }

        public void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams)
        {
            // configuratorParams is not read; each call advances the dataset by one trial.
            CurrentTrial = Config.Dataset.NextTrial();
            if (CurrentTrial == null)
            {
                // On this path CurrentTrial becomes null, but ViewItemConfig still holds the
                // previous trial's values.
                return;
            }

            if (ViewItemConfig == null)
            {
                // Created once and overwritten on later calls, so anyone holding this reference
                // sees each new trial.
                ViewItemConfig = new PolyRulesTaskViewItemConfig();
            }

            ViewItemConfig.RuleSet = CurrentTrial.ruleSet;

            ViewItemConfig.Stimulus = CurrentTrial.stimulus;
            ViewItemConfig.Answer1 = CurrentTrial.answer1;
            ViewItemConfig.Answer2 = CurrentTrial.answer2;
            ViewItemConfig.CorrectIndex = CurrentTrial.correctIndex;
        }
    }

    public class PolyRulesTaskItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public PolyRulesTaskTimingConfig TimingConfig { get; set; }
        public PolyRulesTaskDataset Dataset { get; set; }
    }

    public class PolyRulesTaskItemConfiguratorParams : ITaskItemConfiguratorParams
    {
        public ITaskTrialResult TrialResult { get; private set; }

        public PolyRulesTaskItemConfiguratorParams(ITaskTrialResult trialResult)
        {
            TrialResult = trialResult;
        }
    }

    public class PolyRulesTaskViewItemConfig
    {
        public PolyRulesRuleSet RuleSet { get; set; }
        public ShapeBuildInstructions Stimulus { get; set; }
        public ShapeBuildInstructions Answer1 { get; set; }
        public ShapeBuildInstructions Answer2 { get; set; }
        public int CorrectIndex { get; set; }
    }
}
