using BGC.Parameters;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// How the participant picks the trail's nodes.
    /// </summary>
    public interface IXRPsysTrailMakingInputOptions : IPropertyGroup
    {
    }
}
