using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// A change applied to a stimulus stream, giving the changed stream.
    /// </summary>
    public abstract class TransformBase : CommonPropertyGroup
    {
        public abstract IBGCStream ApplyTransform(IBGCStream stream);
    }
}
