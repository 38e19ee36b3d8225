using CoreNBack;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The n-back task played in the Recollect game scene; not in the build, as the n-back task is
    /// not.
    /// </summary>
    public class RecollectNBackGamifiedTaskController : CoreNBackTaskController
    {
    }
}
