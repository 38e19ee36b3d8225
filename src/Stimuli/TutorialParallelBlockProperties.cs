using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The block a tutorial loaded in parallel with its next stage runs in.
    /// </summary>
    public class TutorialParallelBlockProperties : CommonPropertyGroup, IParallelBlockPropertyGroup
    {
    }
}
