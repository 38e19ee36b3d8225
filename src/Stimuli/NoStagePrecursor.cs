using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// The default precursor: the stage always runs.
    /// </summary>
    [PropertyChoiceTitle("None", "NoStagePrecursor")]
    public class NoStagePrecursor : CommonPropertyGroup, IStagePrecursor
    {
        public bool ShouldRun(GlobalRuntimeContext scriptContext)
        {
            return true;
        }
    }
}
