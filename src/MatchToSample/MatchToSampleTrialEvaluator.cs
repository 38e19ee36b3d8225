namespace MatchToSample
{
    /// <summary>
    /// A response is right when it is the trial's correct response, ignoring case and the spaces
    /// around them.
    /// </summary>
    public class MatchToSampleTrialEvaluator
    {
        public bool Evaluate(MatchToSampleDatasetItem trial, string response)
        {
            return string.Equals((response ?? "").Trim(), (trial.correctResponse ?? "").Trim(), System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
