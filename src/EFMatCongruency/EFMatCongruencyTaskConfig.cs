using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// Base of the EFMat congruency-style task configs; each task's config holds its own settings.
    /// </summary>
    public class EFMatCongruencyTaskConfig : ITaskConfig
    {
    }
}
