using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// What a finished practice round reports: whether the participant failed it, which is what a
    /// task runner reads to decide whether the remedial round runs.
    /// </summary>
    public class EFMatTaskOutput : ITaskOutput
    {
        public bool failedPractice;
    }
}
