/*
 * Turns each scored trial into one JSON row of the round's trial log. Fields from the result come
 * straight from the evaluator and the task. The trial number and fixation and mask durations come
 * from the item configurator that the task hands over in SetupLoggers. Without a configurator,
 * those fields fall back to -1.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Writes a round's trials to its general log: a Start row, one row per trial (what was shown,
    /// what was answered, correctness and times), and an End row.
    /// </summary>
    public class UfovTrialLogger : EFMatTrialLogger
    {
        private UfovItemConfigurator _itemConfigurator;

        /// <summary>
        /// Must be called before the first AddResults; otherwise those rows log -1 for trial number
        /// and durations.
        /// </summary>
        public void SetItemConfigurator(UfovItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The hard cast throws unless the task's EvaluateTrial produced a UfovTaskTrialResult.
            var result = (UfovTaskTrialResult)taskTrialResult;
            LogTrial(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", _itemConfigurator?.TrialIndex ?? -1 },
                { "Focus", result.focus },
                { "FocusIndex", result.focusIndex },
                { "TargetSpoke", result.targetSpoke },
                { "PresentationDurationMs", result.presentationDurationMs },
                { "FixationDurationMs", _itemConfigurator?.ItemConfig?.fixationDurationMs ?? -1 },
                { "MaskDurationMs", _itemConfigurator?.ItemConfig?.maskDurationMs ?? -1 },
                { "SelectedFocusIndex", result.selectedFocusIndex },
                { "SelectedSpoke", result.selectedSpoke },
                { "FocusCorrect", result.focusCorrect },
                { "SpokeCorrect", result.spokeCorrect },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseTime", includeFeedbackTimeInReactionTime && !result.timedOut ? Epoch.Time : result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }
    }
}
