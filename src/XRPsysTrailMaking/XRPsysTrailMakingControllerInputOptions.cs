using BGC.Parameters;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// Nodes are picked with the VR controller.
    /// </summary>
    [PropertyChoiceTitle("Controller Input", "XRPsysTrailMakingControllerInput")]
    public class XRPsysTrailMakingControllerInputOptions : CommonPropertyGroup, IXRPsysTrailMakingInputOptions
    {
    }
}
