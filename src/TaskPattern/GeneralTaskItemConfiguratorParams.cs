namespace TaskPattern
{
    /// <summary>
    /// What an item configurator is updated with before each trial: the index of the next trial and
    /// the previous trial's output and result (null before the first trial).
    /// </summary>
    public class GeneralTaskItemConfiguratorParams : ITaskItemConfiguratorParams
    {
        public int trialIndex;
        public ITaskTrialOutput trialOutput;
        public ITaskTrialResult trialResult;
    }
}
