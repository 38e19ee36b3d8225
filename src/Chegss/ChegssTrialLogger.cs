using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Writes one event per trial, framed by Start and End events, to the general log named
    /// logName ("Chegss"): the word, the options, the correct response and the answer ("" when timed
    /// out), its correctness, the difficulty the noise volume came from (0 without the algorithm), and the times (epoch milliseconds, the hardware
    /// clock beside them); reaction times are milliseconds, -1 when timed out.
    /// </summary>
    public class ChegssTrialLogger : EFMatTrialLogger
    {
        private ChegssItemConfigurator itemConfigurator;
        private ChegssTaskConfig taskConfig;
        private int trialNumber;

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
            var result = (ChegssTaskTrialResult)taskTrialResult;
            ChegssDatasetItem item = itemConfigurator.Trial;
            var options = new JsonArray();
            foreach (string option in item.responses)
            {
                options.Add(option);
            }
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", ++trialNumber },
                { "Word", item.stimulus.word },
                { "Options", options },
                { "CorrectResponse", result.correctResponse },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "Difficulty", taskConfig.useDifficultyAlgorithm ? taskConfig.difficultyAlgorithm.Difficulty : 0 },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) },
                { "ResponseStartTimeHW", result.responseStartTimeHW },
                { "ResponseTimeHW", result.responseTimeHW },
                { "ReactionTimeHW", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTimeHW, result.responseTimeHW, result.timedOut, 1000.0) }
            });
        }

        public void SetConfigurator(ChegssItemConfigurator itemConfig, ChegssTaskConfig config)
        {
            itemConfigurator = itemConfig;
            taskConfig = config;
        }
    }
}
