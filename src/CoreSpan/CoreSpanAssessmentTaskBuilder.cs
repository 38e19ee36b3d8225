/*
 * Builds the assessment task on top of the base CoreSpan builder. It stores the data source in the
 * task config and picks the dataset through the overridable UseDataset. It then gives the builder
 * the base item configurator, the stimulus set named by the config's key, and the task view
 * config. The practice, remedial and tutorial builders derive from this class and swap the dataset
 * key, the views or the task object.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanAssessmentTaskBuilder : CoreSpanBaseTaskBuilder
    {
        protected override GeneralTaskBuilder BaseBuilder()
        {
            GeneralTaskBuilder builder = base.BaseBuilder();
            _taskConfig.dataSource = _dataSource;
            // UseDataset is virtual, so derived builders choose their own dataset key here. It
            // reads the data source assigned on the line above.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            builder.SetTaskConfig(_taskConfig);

            // Configurator
            string stimulusType = "";   // Blank for base item configurator

            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimulusType));
            CoreSpanStimulusSet stimulusSet = UseStimulusSet(_taskConfig.stimulusSetKey);
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset, stimulusSet));
            builder.SetTaskViewConfig(UseTaskViewConfig(true));
            return builder;
        }


        protected override CoreSpanDataset UseDataset(CoreSpanDataSource dataSource)
        {
            // Returns null, with a logged error, when no assessment dataset was registered, as
            // happens when the tutorial is enabled.
            return dataSource.DatasetWithKey("assessment");
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.taskViewElements;
        }
        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.taskViewElements.stimulusViewElements;
        }
        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.taskViewElements.responseViewElements;
        }
    }
}
