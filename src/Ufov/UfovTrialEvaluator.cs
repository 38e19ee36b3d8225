namespace Ufov
{
    /// <summary>
    /// Scores a UFOV answer: right when both the central stimulus (focus) and the target's spoke
    /// were named; no answer is wrong.
    /// </summary>
    public class UfovTrialEvaluator
    {
        public UfovTaskTrialResult Evaluate(UfovDatasetItem item, UfovResponseOutput response, bool timedOut)
        {
            bool focusCorrect = !timedOut && response.focusIndex == item.focusIndex;
            bool spokeCorrect = !timedOut && response.spokeIndex == item.targetSpokeNumber;
            return new UfovTaskTrialResult
            {
                focus = item.focus,
                focusIndex = item.focusIndex,
                targetSpoke = item.targetSpokeNumber,
                presentationDurationMs = item.presentationDurationMs,
                selectedFocusIndex = timedOut ? -1 : response.focusIndex,
                selectedSpoke = timedOut ? -1 : response.spokeIndex,
                focusCorrect = focusCorrect,
                spokeCorrect = spokeCorrect,
                isCorrect = focusCorrect && spokeCorrect,
                timedOut = timedOut
            };
        }
    }
}
