using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The settings of a block of stages whose scenes load in parallel.
    /// </summary>
    public interface IParallelBlockPropertyGroup : IPropertyGroup
    {
    }
}
