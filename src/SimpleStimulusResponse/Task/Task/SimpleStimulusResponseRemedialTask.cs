using TaskPattern;

namespace SimpleStimulusResponse.Task.Task
{
    /// <summary>
    /// The practice set run again as remedial, only after a failed practice.
    /// </summary>
    public class SimpleStimulusResponseRemedialTask : SimpleStimulusResponseTask, IRemedialTask
    {
    }
}
