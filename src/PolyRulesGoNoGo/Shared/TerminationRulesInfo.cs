namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// The progress counts a task keeps for its termination rules.
    /// </summary>
    public class TerminationRulesInfo : ITerminationRulesInfoSource
    {
        public double StartTime { get; set; } = -1;
        public int TrialCount { get; set; }
        public int AccuracyCorrectCount { get; set; }
    }
}
