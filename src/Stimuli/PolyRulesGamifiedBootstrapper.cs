/*
 * Runs the PolyRules task in its gamified form. It reuses the base class's view elements and
 * CreateTaskConfig for a gamified controller, then hands start and abort over to GameSceneManager.
 */
using PolyRulesGamified;
namespace Stimuli
{
    public class PolyRulesGamifiedBootstrapper : PolyRulesTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController()
        {
            return new PolyRulesGamified.PolyRulesGamifiedTaskController()
                .Configure(new PolyRulesGamified.PolyRulesGamifiedTaskControllerConfig()
                {
                    viewElements = viewElements,
                    taskConfig = CreateTaskConfig()
                });
        }

        protected override void StartController()
        {
            // taskConfig is the field that CreateTaskConfig fills during CreateController, so the
            // controller must be built before this runs. The as cast passes null when dci is not
            // an IGamifiedTaskStageInfo.
            GameSceneManager.BeginTask(dci as IGamifiedTaskStageInfo, taskConfig, this.controller, this.FinishTask, this.modePanel.OnConfirmedQuit);
        }

        public override void AbortTask(System.Action finishCallback)
        {
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}
