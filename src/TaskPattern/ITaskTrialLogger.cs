namespace TaskPattern
{
    /// <summary>
    /// Receives each evaluated trial, and any abort, for the trial log.
    /// </summary>
    public interface ITaskTrialLogger
    {
        void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);

        void AddAbortRequest(AbortRequest request);
    }
}
