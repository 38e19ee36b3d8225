using TaskPattern;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// Builds the trail-making task on the scene's view and runs it; it is done when the task is.
    /// </summary>
    public class XRPsysTrailMakingTaskController : GeneralTaskController
    {
        private GeneralTask task;

        protected override void BuildTasks()
        {
            var config = (XRPsysTrailMakingTaskControllerConfig)Config;
            task = new GeneralTaskBuilder()
                .SetTask(new XRPsysTrailMakingTask())
                .SetTaskConfig(config.taskConfig)
                .SetResponseView(new XRPsysTrailMakingResponseView(), config.viewElements)
                .SetResponder(new GeneralTaskResponder())
                .SetTrialLogger(new GeneralTaskJsonTrialLogger("XRPsysTrailMakingTrial", result => ((XRPsysTrailMakingTrialResult)result).ToLogObject()))
                .Build(null);
        }

        protected override bool DoBegin()
        {
            task.Begin(_ => ControllerDone());
            return false;
        }
    }
}
