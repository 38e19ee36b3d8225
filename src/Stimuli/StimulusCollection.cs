using Stimuli.Transforms;

namespace Stimuli
{
    /// <summary>
    /// The stimuli an assessment plays and the transforms applied to them.
    /// </summary>
    public class StimulusCollection
    {
        public TransformCollection TransformCollection { get; } = new TransformCollection();
    }
}
