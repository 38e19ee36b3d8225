using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// Decides, when a battery reaches a stage, whether the stage runs.
    /// </summary>
    public interface IStagePrecursor : IPropertyGroup
    {
        bool ShouldRun(GlobalRuntimeContext scriptContext);
    }
}
