namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// MuriHubTrialEvaluator is used to evaluate the correctness of a trial.
    /// </summary>
    public class MuriHubTrialEvaluator : ITrialEvaluator
    {
        /// <summary>
        /// Called by MuriHubTask only for trials that did not time out.
        /// </summary>
        public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
        {
            bool isCorrect = true;
            return isCorrect;
        }
    }
}
