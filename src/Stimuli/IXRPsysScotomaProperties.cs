using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The scotoma an XRPsys task simulates over the participant's gaze, or none.
    /// </summary>
    public interface IXRPsysScotomaProperties : IPropertyGroup
    {
    }
}
