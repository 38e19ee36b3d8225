/*
 * Logs each direction trial as one JSON "Trial" row that holds the trial's phase, number,
 * direction, answer, level, correctness, timeout and reaction time, stamped with the current Epoch
 * time.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Writes one Trial row per direction trial.
    /// </summary>
    public class DirectionTaskTrialLogger : EFMatTrialLogger
    {
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The explicit cast throws if the result is not a DirectionTaskTrialResult.
            var result = (DirectionTaskTrialResult)taskTrialResult;
            // Nothing is written while no trial log is open.
            trialLog?.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Time", Epoch.Time },
                { "Phase", result.phase },
                { "TrialNum", result.trialNum },
                { "Direction", result.direction },
                { "Response", result.response },
                { "Level", result.level },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "ReactionTime", result.reactionTime }
            });
        }
    }
}
