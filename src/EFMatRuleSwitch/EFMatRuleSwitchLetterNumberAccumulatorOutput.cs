using EFMat;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// A rule-switch phase summed up, for letter, number, switch and non-switch trials and in
    /// total: hits (right), misses (wrong), no-responses, hit accuracy (hits over trials, 0 with
    /// none) and the mean reaction time of hits (ms, 0 with none).
    /// </summary>
    public class EFMatRuleSwitchLetterNumberAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalLetterHits, totalLetterMisses, totalLetterNoResponses;
        public double totalLetterHitAccuracy, totalLetterHitAverageReactionTime;
        public int totalNumberHits, totalNumberMisses, totalNumberNoResponses;
        public double totalNumberHitAccuracy, totalNumberHitAverageReactionTime;
        public int totalSwitchHits, totalSwitchMisses, totalSwitchNoResponses;
        public double totalSwitchHitAccuracy, totalSwitchHitAverageReactionTime;
        public int totalNonSwitchHits, totalNonSwitchMisses, totalNonSwitchNoResponses;
        public double totalNonSwitchHitAccuracy, totalNonSwitchHitAverageReactionTime;
        public int totalCorrect, totalIncorrect, totalNoResponse;
        public double totalHitAccuracy, totalHitAverageReactionTime;
    }
}
