using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Writes one event per MatchToSampleTaskTrialResult, framed by Start and End events, to the
    /// general log named logName ("MatchToSample"): the trial's level, sample and correct response,
    /// the answer ("" when timed out), its correctness, and the times (epoch milliseconds, the
    /// hardware clock beside them); reaction times are milliseconds, -1 when timed out.
    /// </summary>
    public class MatchToSampleTrialLogger : EFMatTrialLogger
    {
        private MatchToSampleItemConfigurator itemConfigurator;
        private int trialNumber;

        protected override JsonObject StartRow()
        {
            return new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            };
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }
            var result = (MatchToSampleTaskTrialResult)taskTrialResult;
            MatchToSampleDatasetItem item = itemConfigurator.Trial;
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", ++trialNumber },
                { "Level", item.level },
                { "Sample", item.stimulus.Count > 0 ? item.stimulus[0].sample : "" },
                { "CorrectResponse", result.correctResponse },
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

        public void SetConfigurator(MatchToSampleItemConfigurator itemConfig)
        {
            itemConfigurator = itemConfig;
        }
    }
}
