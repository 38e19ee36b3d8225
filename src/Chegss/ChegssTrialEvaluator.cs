namespace Chegss
{
    /// <summary>
    /// Scores a response string against the trial's correct response, ignoring case and the spaces
    /// around them.
    /// </summary>
    public class ChegssTrialEvaluator
    {
        public bool Evaluate(ChegssDatasetItem trial, string response)
        {
            return string.Equals((response ?? "").Trim(), (trial.correctResponse ?? "").Trim(), System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
