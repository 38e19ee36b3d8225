using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Remedial phase, run only after a failed practice; it scores trials as the base task does.
    /// </summary>
    public class DmccAxCptRemedialTask : DmccAxCptTask, IRemedialTask
    {
    }
}
