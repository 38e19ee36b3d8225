namespace GoNoGo
{
    /// <summary>
    /// The scoring of one trial result. Has* say which responses it carried; a collectible is
    /// correct when it was tapped exactly when it should be collected (ShouldCollect); the reaction
    /// time is -1 without a tap.
    /// </summary>
    public class GoNoGoTaskTrialEvaluatorOutput
    {
        public bool HasCollectibleResponse;
        public bool HasNavResponse;
        public bool CollectibleCorrect;
        public bool ShouldCollect;
        public bool NavCorrect;
        public double ResponseTimeMS;
    }
}
