namespace TaskPattern
{
    /// <summary>
    /// Base trial result: whether the answer was correct and whether the trial timed out.
    /// </summary>
    public class GeneralTaskTrialResult : ITaskTrialResult
    {
        public bool isCorrect;
        public bool timedOut;
    }
}
