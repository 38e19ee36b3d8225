using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// One trial result: the responses it carried, their scoring, the collectible trial number and
    /// the index of the navigation stimulus answered (-1 for none). timedOut means the collectible
    /// was not tapped; isCorrect is the collectible's scoring, or the navigation's when no
    /// collectible response came.
    /// </summary>
    public class GoNoGoTaskTrialResult : GeneralTaskTrialResult
    {
        public int TrialNumber;
        public GoNoGoCollectibleResponse collectibleResponse;
        public GoNoGoNavResponse navResponse;
        public GoNoGoTaskTrialEvaluatorOutput EvaluatorOutput;
        public int RespondedNavIndex = -1;
    }
}
