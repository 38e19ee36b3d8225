/*
 * Sets up the task-only flow: assessment setup on the default dataset, with the task-only task and
 * no tutorial routine or config.
 */
using TaskPattern;
using CoreTP;

namespace NewLanneVo
{
	public class LanneVoTaskOnlyTaskBuilder : LanneVoAssessmentTaskBuilder
	{
        protected override GeneralTask UseTask()
        {
            return new LanneVoTaskOnlyTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            // Returning null leaves this task with no tutorial routine.
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
