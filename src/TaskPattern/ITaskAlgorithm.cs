namespace TaskPattern
{
    /// <summary>
    /// Decides, trial by trial, the value the next trial is built from, and when the task ends.
    /// </summary>
    public interface ITaskAlgorithm
    {
        void Configure(ITaskAlgorithmConfig config);

        /// <summary>
        /// The value for the next trial given the last trial's result (null before the first
        /// trial), or null when there are no more trials.
        /// </summary>
        ITaskAlgorithmValue NextValue(ITaskTrialResult lastResult);
    }
}
