using MuriHub;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace MURI.Task
{
    /// <summary>
    /// Entry point of MuriHubTaskScene: runs the old hub controller, provider, builders and task
    /// with the timing and fixed trials of its MuriHubTaskStageInfo.
    /// </summary>
    public class MuriHubTaskModePanel : MenuTaskModePanel<MuriHubTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new MuriHubTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(MuriHubTaskStageInfo stageInfo)
        {
            return new MuriHubTaskConfig()
            {
                fixedTrials = stageInfo.Trials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new MuriHubTimingConfig()
                {
                    itiDurationSec = (float)stageInfo.ITIDuration,
                    stimDisplayTime = (float)stageInfo.StimulusDisplayTime,
                    trialTimoutTime = (float)stageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
