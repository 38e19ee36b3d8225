using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The remedial direction round, run only after a failed practice.
    /// </summary>
    public class DirectionTaskRemedialTask : DirectionTaskTask, IRemedialTask
    {
    }
}
