namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// MuriHubTrialEvaluator is used to evaluate the correctness of a trial.
    /// </summary>
    public class MuriHubTrialEvaluator : ITrialEvaluator
    {
        /// <summary>
        /// Called by MuriHubTask only for trials that did not time out. Button A (index 0) is
        /// non-match, correctResponse 1; button B (index 1) is match, correctResponse 2.
        /// </summary>
        public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
        {
            bool isCorrect = selectedIndex + 1 == trialConfig.correctResponse;
            return isCorrect;
        }
    }
}
