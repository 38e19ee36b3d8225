/*
 * Runs MART tasks under the SOM controller lifecycle. BuildTasks makes a MARTTaskProvider from the
 * controller config and builds its tasks, and CreateTasksRunner hands that list to a
 * MARTTaskRunner. Once asynchronous begin finishes, the runner starts and the controller reports
 * begin done.
 */
using System.Collections.Generic;
using SOM.Core;
using TaskPattern;
using Guid = System.Guid;

namespace SOM.MART
{
    public class MARTTaskController : SomTaskController
    {
        protected MARTTaskProvider tasksBuilder;
        protected MARTTaskRunner tasksRunner;

        protected MARTTaskControllerConfig _config => (MARTTaskControllerConfig)Config;

        protected override void OnDoBeginAsyncDone()
        {
            tasksRunner.Run(RunnerDone);

            BeginDone();
        }

        protected override IEnumerable<ITask> GetTasks()
        {
            return tasksBuilder.Tasks;
        }

        protected override System.Guid GetContextId()
        {
            return GlobalServiceProvider.GetContextId<Stimuli.MARTTaskStageInfo>();
        }

        /// <summary>
        /// Reads tasksBuilder.Tasks, so BuildTasks must have run first.
        /// </summary>
        protected override void CreateTasksRunner()
        {
            tasksRunner = new MARTTaskRunner()
            {
                Tasks = tasksBuilder.Tasks
            };
        }

        protected override void BuildTasks()
        {
            tasksBuilder = new MARTTaskProvider()
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements
            };
            tasksBuilder.BuildTasks();
        }
    }
}
