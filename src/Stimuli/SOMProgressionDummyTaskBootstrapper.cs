/*
 * Starts the SOM progression dummy stage through GameSceneManager. It uses a freshly built empty
 * config and an unconfigured controller, and an abort is passed straight to the scene manager.
 */
using SOM.Progression.Dummy;
using System;

namespace Stimuli
{
    public class SOMProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected SOMProgressionDummyTaskConfig taskConfig;
        protected SOMProgressionDummyTaskStageInfo dummyStageInfo => (SOMProgressionDummyTaskStageInfo)dci;

        /// <summary>
        /// Assigns taskConfig as a side effect, so this must run before StartController reads it.
        /// </summary>
        protected override TaskPattern.ITaskController CreateController()
        {
            taskConfig = new SOMProgressionDummyTaskConfig();
            return new SOMProgressionDummyTaskController();
        }

        protected override void StartController()
        {
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)dci, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        public override void AbortTask(Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
