using EFMat;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Base of the letter–number span phase builders: the parts every phase shares (task, task
    /// view, sequence controller, stimulus and answer views, loggers, accumulator) on the infinite
    /// sequence algorithm, so the dataset's difficulty algorithm ends the phase. The view elements,
    /// dataset and item configurator are left to the phase builders.
    /// </summary>
    public class CoreSpanBaseTaskBuilder : EFMatTaskBuilder
    {
        protected new CoreSpanTaskConfig _taskConfig => TaskConfig as CoreSpanTaskConfig;
        protected new CoreSpanTaskControllerViewElements _viewElements => ViewElements as CoreSpanTaskControllerViewElements;
        protected new CoreSpanDataSource _dataSource => DataSource as CoreSpanDataSource;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm());
        }

        protected override GeneralTask UseTask()
        {
            return new CoreSpanTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new CoreSpanTaskView();
        }

        /// <summary>
        /// The task view reads no config, with or without progress.
        /// </summary>
        protected virtual ITaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return null;
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new CoreSpanTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new CoreSpanStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new CoreSpanResponseView();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new CoreSpanTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new CoreSpanSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new CoreSpanAccumulator();
        }

        /// <summary>
        /// Each phase builder picks its dataset by key; the base has none.
        /// </summary>
        protected virtual CoreSpanDataset UseDataset(CoreSpanDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// There is one item configurator, whatever the key.
        /// </summary>
        protected virtual CoreSpanItemConfigurator ItemConfiguratorWithKey(string stimulusTypeKey)
        {
            return new CoreSpanItemConfigurator();
        }

        protected virtual CoreSpanItemConfiguratorConfig ItemConfiguratorConfig(CoreSpanDataset dataset, CoreSpanStimulusSet stimulusSet)
        {
            return new CoreSpanItemConfiguratorConfig { dataset = dataset, stimulusSet = stimulusSet };
        }

        /// <summary>
        /// The data source's stimulus set with that key, or null.
        /// </summary>
        protected virtual CoreSpanStimulusSet UseStimulusSet(string stimulusSetKey)
        {
            return _dataSource.StimulusSetWithKey(stimulusSetKey);
        }
    }
}
