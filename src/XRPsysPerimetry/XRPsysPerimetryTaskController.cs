/*
 * Wires the perimetry task through GeneralTaskBuilder with its response view, responder, timeout
 * and JSON trial logger, then starts it on begin.
 */
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Builds the perimetry task on the scene's view and runs it; it is done when the task is.
    /// </summary>
    public class XRPsysPerimetryTaskController : GeneralTaskController
    {
        private GeneralTask task;

        protected override void BuildTasks()
        {
            var config = (XRPsysPerimetryTaskControllerConfig)Config;
            task = new GeneralTaskBuilder()
                .SetTask(new XRPsysPerimetryTask())
                .SetTaskConfig(config.taskConfig)
                .SetResponseView(new XRPsysPerimetryResponseView(), config.viewElements)
                .SetResponder(new XRPsys.XRPsysResponder())
                .SetResponderConfig(new GeneralTaskResponderConfig
                {
                    timingConfig = new GeneralTaskTimingConfig { trialTimeoutTime = (config.taskConfig.stimDuration + config.taskConfig.trialTimeOutTime) / 1000f }
                })
                .SetTrialLogger(new GeneralTaskJsonTrialLogger("XRPsysPerimetryTrial", result => ((XRPsysPerimetryTrialResult)result).ToLogObject()))
                .Build(null);
        }

        protected override bool DoBegin()
        {
            // ControllerDone is called from the task's done callback, not here.
            task.Begin(_ => ControllerDone());
            return false;
        }
    }
}
