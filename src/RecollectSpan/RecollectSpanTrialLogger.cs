/*
 * Turns each evaluated span trial into one JSON "Trial" event on the trial log, copying the
 * result's fields and stamping it with the current epoch time.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Writes one Trial row per span trial.
    /// </summary>
    public class RecollectSpanTrialLogger : EFMatTrialLogger
    {
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The cast expects the result built by RecollectSpanTask's evaluation; any other
            // result type throws here.
            var result = (RecollectSpanTrialResult)taskTrialResult;
            // When no trial log is open, the null-conditional call writes nothing.
            trialLog?.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Time", Epoch.Time },
                { "Phase", result.phase },
                { "TrialNum", result.trialNum },
                { "Difficulty", result.difficulty },
                { "Sequence", result.sequence },
                { "Response", result.response },
                { "Backspaces", result.backspaces },
                { "ItemsCollected", result.itemsCollected },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "ReactionTime", result.reactionTime }
            });
        }
    }
}
