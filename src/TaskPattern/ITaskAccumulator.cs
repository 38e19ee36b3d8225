namespace TaskPattern
{
    /// <summary>
    /// Collects the trials of a task into one summary output.
    /// </summary>
    public interface ITaskAccumulator
    {
        void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);

        void AddTrialOutput(ITaskTrialOutput trialOutput);

        ITaskAccumulatorOutput Output();
    }
}
