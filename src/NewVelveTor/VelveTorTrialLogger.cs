using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to a general log named
    /// after logName ("NewVelveTor"). Each trial event holds the item (trial number, type, the
    /// stimulus and response words with their inks, the correct response), the answer (response,
    /// 0 when timed out; correctness; timeout) and its times: epoch milliseconds, and the hardware
    /// clock (seconds) beside them; the reaction times are milliseconds, -1 when timed out.
    /// </summary>
    public class VelveTorTrialLogger : EFMatTrialLogger
    {
        private VelveTorItemConfigurator itemConfigurator;
        private VelveTorTaskConfig taskConfig;

        protected override JsonObject StartRow()
        {
            return new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            };
        }

        /// <summary>
        /// SetConfigurator must have been called with the configurator of the trial being logged.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }

            var result = (VelveTorTaskTrialResult)taskTrialResult;
            VelveTorDatasetItem item = itemConfigurator.TrialConfig;
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialN", item.trialN },
                { "Type", item.trialType },
                { "Stim", item.stimWord },
                { "StimColor", item.stimColor },
                { "Response1", item.resp1Word },
                { "Response1Color", item.resp1Color },
                { "Response2", item.resp2Word },
                { "Response2Color", item.resp2Color },
                { "CorrectResponse", item.correct },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) },
                { "ResponseStartTimeHW", result.responseStartTimeHW },
                { "ResponseTimeHW", result.responseTimeHW },
                { "ReactionTimeHW", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTimeHW, result.responseTimeHW, result.timedOut, 1000.0) }
            });
        }

        public void SetConfigurator(VelveTorItemConfigurator itemConfig, VelveTorTaskConfig config)
        {
            itemConfigurator = itemConfig;
            taskConfig = config;
        }
    }
}
