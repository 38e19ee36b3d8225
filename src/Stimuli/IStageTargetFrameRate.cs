using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The frame rate a stage asks for while it runs; 0 asks for none.
    /// </summary>
    public interface IStageTargetFrameRate : IPropertyGroup
    {
        int TargetFrameRate { get; }
    }
}
