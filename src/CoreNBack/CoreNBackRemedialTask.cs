using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// The remedial n-back round, run only after a failed practice.
    /// </summary>
    public class CoreNBackRemedialTask : CoreNBackTask, IRemedialTask
    {
    }
}
