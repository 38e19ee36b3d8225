/*
 * Supplies the current Go/No-Go trial item by pulling it from a dataset. Configure must run first,
 * because it stores the config whose Dataset is used later. Each UpdateConfiguration passes the
 * previous trial result to the dataset, takes the next item it returns, and copies that item into
 * a reused view item config.
 */
using _Tasks._EFMat.Shared.GTP;

namespace GoNoGo {
    public class GoNoGoTaskItemConfigurator : TaskPattern.ITaskItemConfigurator {
        public GoNoGoTaskViewItemConfig ViewItemConfig { get; protected set; }
        public GoNoGoTaskDatasetItem CurrentTrial { get; private set; }
        private GoNoGoTaskItemConfiguratorConfig Config { get; set; }

        public TaskPattern.ITaskItemConfigurator Configure(TaskPattern.ITaskItemConfiguratorConfig config) {
            GoNoGoTaskItemConfiguratorConfig configuratorConfig = GtpHelper.CastToConcreteType<GoNoGoTaskItemConfiguratorConfig>(config);
            Config = configuratorConfig;
            return this;
        }

        public void UpdateConfiguration(TaskPattern.ITaskItemConfiguratorParams configuratorParams) {
            // A direct cast, so any other params type throws InvalidCastException.
            GoNoGoTaskItemConfiguratorParams configuratorParams_ = (GoNoGoTaskItemConfiguratorParams)configuratorParams;

            CurrentTrial = Config.Dataset.NextTrial(configuratorParams_.TrialResult);
            // When the dataset returns null, CurrentTrial becomes null, but ViewItemConfig keeps
            // the previous trial's values.
            if (CurrentTrial == null) return;
            // Created once and then reused, so any holder of this reference sees each new trial.
            ViewItemConfig ??= new GoNoGoTaskViewItemConfig();
            ViewItemConfig.Trial = CurrentTrial;
            ViewItemConfig.CorrectProperties = CurrentTrial.CorrectProperties;
        }
    }

    public class GoNoGoTaskItemConfiguratorConfig : TaskPattern.ITaskItemConfiguratorConfig {
        public GoNoGoTaskDataset Dataset { get; set; }
    }

    public class GoNoGoTaskItemConfiguratorParams : TaskPattern.ITaskItemConfiguratorParams {
        public GoNoGoTaskTrialResult TrialResult { get; private set; }
        public GoNoGoTaskItemConfiguratorParams(GoNoGoTaskTrialResult trialResult) {
            TrialResult = trialResult;
        }
    }
}
