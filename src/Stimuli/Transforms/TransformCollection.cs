using System.Collections.Generic;
using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// The transforms applied to an assessment's stimuli, in order.
    /// </summary>
    public class TransformCollection : CommonPropertyGroup
    {
        public List<IPropertyGroup> Transforms { get; } = new List<IPropertyGroup>();
    }
}
