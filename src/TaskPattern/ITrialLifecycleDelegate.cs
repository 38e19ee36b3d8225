namespace TaskPattern
{
    /// <summary>
    /// A view told by the task just before a trial runs and just after it has produced its output.
    /// </summary>
    public interface ITrialLifecycleDelegate
    {
        void TrialWillRun(ITaskTrial trial);

        void TrialDidRun(ITaskTrial trial);
    }
}
