using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// No simulated scotoma.
    /// </summary>
    [PropertyChoiceTitle("No Scotoma", "XRPsysNoScotoma")]
    public class XRPsysNoScotomaProperties : CommonPropertyGroup, IXRPsysScotomaProperties
    {
    }
}
