/*
 * Turns each evaluated n-back trial into one JSON Trial event on the trial log, one field per
 * result value.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// Writes one Trial row per n-back trial.
    /// </summary>
    public class CoreNBackTrialLogger : EFMatTrialLogger
    {
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // A direct cast: any other result type throws here.
            var result = (CoreNBackTrialResult)taskTrialResult;
            // Nothing is written when trialLog is null; Time is the clock when the row is written,
            // not when the trial began.
            trialLog?.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Time", Epoch.Time },
                { "Phase", result.phase },
                { "TrialNum", result.trialNum },
                { "Difficulty", result.difficulty },
                { "Item", result.item },
                { "IsTarget", result.isTarget },
                { "IsLure", result.isLure },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "ReactionTime", result.reactionTime }
            });
        }
    }
}
