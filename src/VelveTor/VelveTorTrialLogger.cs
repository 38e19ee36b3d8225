using EFMat;
using LightJson;
using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to the general log named by
    /// the task logger ("VelveTor"): the item (trial number, type, the stimulus and response words
    /// with their inks, the correct response) and the answer (response, 0 when timed out;
    /// correctness; timeout; times in Epoch milliseconds, the reaction time -1 when timed out).
    /// </summary>
    public class VelveTorTrialLogger : EFMatTrialLogger
    {
        private VelveTorItemConfigurator itemConfigurator;
        private VelveTorTaskConfig taskConfig;

        /// <summary>
        /// Must be called with the configurator of the trial being logged before AddResults.
        /// </summary>
        public void SetConfigurator(VelveTorItemConfigurator itemConfig, VelveTorTaskConfig config)
        {
            itemConfigurator = itemConfig;
            taskConfig = config;
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (VelveTorTaskTrialResult)taskTrialResult;
            VelveTorDatasetItem item = itemConfigurator.TrialConfig;
            LogTrial(new JsonObject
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
                { "TimedOut", result.timeOut },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTime, result.responseTime, result.timeOut) }
            });
        }
    }
}
