using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Remedial phase, run only right after a failed practice.
    /// </summary>
    public class VelveTorRemedialTask : VelveTorTask, IRemedialTask
    {
    }
}
