/*
 * Builds the practice phase on top of the base builder. It picks the item configurator keyed by
 * the stimulus type's name and gives it the dataset from UseDataset. The task, stimulus and
 * response views all use the same board. The remedial and assessment builders derive from it and
 * override only the task and the dataset.
 */
using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Builds the Corsi practice on the "Practice" dataset, on the scene's board.
    /// </summary>
    public class EFMatCorsiPracticeTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        protected override GeneralTaskBuilder BaseBuilder()
        {
            // UseDataset is virtual, so a subclass's override decides which dataset is used here.
            return base.BaseBuilder()
                .SetItemConfigurator(ItemConfiguratorWithKey(_taskConfig.stimType.ToString()))
                .SetItemConfiguratorConfig(ItemConfiguratorConfig(UseDataset(_dataSource)));
        }

        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiPracticeTask();
        }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("Practice");
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.taskViewElements;
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.taskViewElements;
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.taskViewElements;
        }
    }
}
