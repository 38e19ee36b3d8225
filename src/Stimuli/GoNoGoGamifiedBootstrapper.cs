using GoNoGoGamified;
using GoNoGo;
using TaskPattern;
using Stimuli;

using UnityEngine;

#nullable enable

namespace Stimuli
{
    /// <summary>
    /// Gamified variant of the GoNoGo task: swaps in the gamified controller and hands the run to
    /// GameSceneManager.
    /// </summary>
    public class GoNoGoGamifiedBootstrapper : GoNoGoTaskBootstrapper
    {
        protected override ITaskController CreateController()
        {        
            // The task config is built first, so the view elements are those its skin leaves.
            return new GoNoGoGamifiedTaskController()
                .Configure(new GoNoGoTaskControllerConfig()
                {
                    taskConfig = CreateTaskConfig(),
                    viewElements = this.viewsConfig
                });
        }

        protected override void StartController()
        {
            // At run time the stage info must implement IGamifiedTaskStageInfo or an
            // InvalidCastException is thrown. FinishTask and the mode panel's quit handler are
            // passed as callbacks.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)stageInfo, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        /// <summary>
        /// Abort goes through GameSceneManager, which receives the finish callback.
        /// </summary>
        public override void AbortTask(System.Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
