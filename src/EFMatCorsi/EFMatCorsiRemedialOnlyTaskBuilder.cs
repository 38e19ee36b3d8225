/*
 * Builds a remedial task on top of the practice builder: it swaps in EFMatCorsiRemedialTask, takes
 * its dataset from the data source under the "Remedial" key, and returns null from all four
 * task-intro hooks.
 */
using TaskPattern;

namespace EFMatCorsi
{
    public class EFMatCorsiRemedialOnlyTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {                        
        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiRemedialTask();
        }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            // Replaces the base hook, which returns null, with the data source's "Remedial"
            // dataset.
            return dataSource.DatasetWithKey("Remedial");
        }

        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }

        protected override ITaskActivityConfig UseTaskIntroConfig()
        {
            return null;
        }

        protected override ITaskView UseTaskIntroView()
        {
            return null;
        }

        protected override ITaskViewElements UseTaskIntroViewElements()
        {
            return null;
        }
    }
}
