/*
 * Builds the task-only run from the default dataset with a Back2TaskOnlyTask, keeping the
 * assessment builder's other settings.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    public class Back2TaskOnlyTaskBuilder : Back2AssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new Back2TaskOnlyTask();
        }
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            // Both the tros and its config are null here, unlike in the practice, remedial and
            // tutorial builders.
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
