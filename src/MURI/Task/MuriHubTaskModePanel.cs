using NewMuri.Core;
using NewMuriHub;
using Stimuli;
using TaskPattern;

namespace MURI.Task
{
    /// <summary>
    /// Entry point of MuriHubTaskScene: runs the old hub controller with the timing and fixed trials
    /// of its MuriHubTaskStageInfo. The old controller builds on NewMuriHub's provider (README), so
    /// the config is NewMuriHub's.
    /// </summary>
    public class MuriHubTaskModePanel : MenuTaskModePanel<MuriHubTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new MuriHub.MuriHubTaskController();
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
