using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Remedial phase, run only right after a failed practice.
    /// </summary>
    public class MuriMultiRemedialTask : MuriMultiTask, IRemedialTask
    {
        protected override string Phase => "Remedial";
    }
}
