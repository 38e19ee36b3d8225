/*
 * Turns a hub stage into what the hub runs: a new hub controller and a task config whose fixed
 * trials, logging metadata and hub timing (ITI, stimulus display and response timeout, each cast
 * to float) all come from the stage info and the panel.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewMuriHub
{
    /// <summary>
    /// Entry point of NewMuriHubTaskScene: runs the hub task with the timing and fixed trials of
    /// its NewMuriHubTaskStageInfo.
    /// </summary>
    public class NewMuriHubTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            return new MuriHubTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // A direct cast, so a stage info of any other type throws InvalidCastException here
            // instead of yielding a null config.
            var hubStageInfo = (NewMuriHubTaskStageInfo)stageInfo;
            return new MuriHubTaskConfig()
            {
                fixedTrials = hubStageInfo.Trials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new MuriHubTimingConfig()
                {
                    itiDurationSec = (float)hubStageInfo.ITIDuration,
                    stimDisplayTime = (float)hubStageInfo.StimulusDisplayTime,
                    trialTimoutTime = (float)hubStageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
