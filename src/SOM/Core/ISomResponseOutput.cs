namespace SOM.Core
{
    /// <summary>
    /// The answer the game scene hands back for a trial; times are epoch milliseconds. StartTime
    /// is when the answer could first be given.
    /// </summary>
    public interface ISomResponseOutput
    {
        bool TimedOut { get; }
        double StartTimeEpoch { get; }
        double ResponseTimeEpoch { get; }
    }
}
