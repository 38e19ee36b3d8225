/*
 * Configures the task builder for the scored assessment run. It points the task config at the
 * "assessment" dataset and looks up the stimulus set by key. It then feeds both into the item
 * configurator config, and selects the nested view elements used by the stimulus and response
 * views.
 */
namespace Ufov
{
    /// <summary>
    /// Builds a UFOV assessment task.
    /// </summary>
    public class UfovAssessmentTaskBuilder : UfovBaseTaskBuilder
    {
        protected override TaskPattern.GeneralTaskBuilder BaseBuilder()
        {
            TaskPattern.GeneralTaskBuilder builder = base.BaseBuilder();

            // The data source and dataset are written onto this builder's own config before it is
            // handed to the builder, so the later steps read the chosen dataset.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            builder.SetTaskConfig(_taskConfig);

            string key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            // This is null when no stimulus set in the view elements has a matching key; the null
            // is still passed on to the configurator config.
            UfovStimulusSet stimulusSet = UseStimulusSet(_taskConfig.stimulusSetKey);
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset, stimulusSet));

            // The assessment passes true for the progress flag; the base method builds the same
            // view config either way.
            builder.SetTaskViewConfig(UseTaskViewConfig(true));

            return builder;
        }

        protected override UfovDataset UseDataset(UfovDataSource dataSource)
        {
            return dataSource.DatasetWithKey("assessment");
        }

        protected override TaskPattern.ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.taskViewElements;
        }

        protected override TaskPattern.ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.taskViewElements.stimulusViewElements;
        }

        protected override TaskPattern.ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.taskViewElements.responseViewElements;
        }
    }
}
