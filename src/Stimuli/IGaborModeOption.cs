using BGC.Parameters;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    /// A choice of how the Gabor patch moves, with the number of left and right patches in each
    /// shuffled batch.
    /// </summary>
    public interface IGaborModeOption : IPropertyGroup
    {
        int NumLefts { get; }
        int NumRights { get; }

        /// <summary>
        /// The task's behavior for this mode, from the entered settings.
        /// </summary>
        IGaborModeBehavior BuildBehavior();
    }
}
