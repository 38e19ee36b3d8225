using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// The PASAT remedial round on the practice numbers, run only after a failed practice; it never
    /// fails.
    /// </summary>
    public class EFMatPasatRemedialTask : EFMatPasatTask, IRemedialTask
    {
    }
}
