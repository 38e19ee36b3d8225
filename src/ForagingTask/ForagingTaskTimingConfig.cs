using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// The foraging task's timing: the answer time and the cue time, in seconds.
    /// </summary>
    public class ForagingTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float cueTime;
    }
}
