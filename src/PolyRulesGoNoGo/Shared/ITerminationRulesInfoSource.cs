namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// Progress of a running task that its termination rules are checked against: when it started
    /// (epoch ms, -1 before the start), how many trials ran and how many were correct.
    /// </summary>
    public interface ITerminationRulesInfoSource
    {
        double StartTime { get; }
        int TrialCount { get; }
        int AccuracyCorrectCount { get; }
    }
}
