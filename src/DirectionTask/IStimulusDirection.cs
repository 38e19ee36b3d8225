using BGC.Parameters;
using DirectionTask.Input;

namespace DirectionTask
{
    /// <summary>
    /// The directions a stage's stimuli point in.
    /// </summary>
    public interface IStimulusDirection : IPropertyGroup
    {
        DirectionMode DirectionMode { get; }
    }
}
