using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to the general log named by
    /// logName ("NewDmccAxCpt", set by the task): the trial's letters, border and type, the cue
    /// answer and its score, the probe answer and its score, onsets and reaction times
    /// (milliseconds, -1 without an answer).
    /// </summary>
    public class DmccAxCptTrialLogger : EFMatTrialLogger
    {
        private DmccAxCptItemConfigurator itemConfigurator;
        private DmccAxCptTaskConfig taskConfigurator;

        protected override JsonObject StartRow()
        {
            return new JsonObject { { "Event", "Start" }, { "Time", Epoch.Time } };
        }

        /// <summary>
        /// Reads the trial from the item configurator, so SetItemAndTaskConfigurator must be called
        /// first.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }

            var result = taskTrialResult as DmccAxCptTaskTrialResult;
            DmccAxCptDatasetItem trial = itemConfigurator.Trial;
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Condition", trial.condition },
                { "TrialType", trial.trialType },
                { "Cue", trial.cue },
                { "Probe", trial.probe },
                { "BorderColor", trial.borderColorString },
                { "BcPosition", trial.bcPosition },
                { "CueCorrectResponse", trial.cueCorrectResponse },
                { "CueResponse", result.cueResponse },
                { "CueIsCorrect", result.cueIsCorrect },
                { "CueTimedOut", result.cueTimedOut },
                { "CueResponseStartTime", result.cueResponseStartTime },
                { "CueResponseTime", result.cueResponseTime },
                { "CueReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.cueResponseStartTime, result.cueResponseTime, result.cueTimedOut) },
                { "CorrectResponse", trial.correct },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "PresentationTime", result.presentationTime },
                { "PresentCueTime", result.presentCueTime },
                { "PresentBorderTime", result.presentBorderTime },
                { "PresentProbeTime", result.presentProbeTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) }
            });
        }

        /// <summary>
        /// Must be called before each AddResults, which reads the item configurator's trial.
        /// </summary>
        public void SetItemAndTaskConfigurator(DmccAxCptItemConfigurator itemConfig, DmccAxCptTaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }
    }
}
