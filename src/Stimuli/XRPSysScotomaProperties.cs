using System;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A simulated scotoma: a patch of the given size in degrees of visual angle and colour that
    /// follows the gaze, as the acuity stage sets its own inline.
    /// </summary>
    [PropertyChoiceTitle("Scotoma", "XRPsysScotoma")]
    [DoubleFieldDisplay("ScotomaWidth", "Scotoma Width (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaHeight", "Scotoma Height (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaRed", "Scotoma Red", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaGreen", "Scotoma Green", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaBlue", "Scotoma Blue", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaAlpha", "Scotoma Alpha", 1, 0, 1, "")]
    public class XRPSysScotomaProperties : CommonPropertyGroup, IXRPsysScotomaProperties
    {
        [DisplayInputField("ScotomaWidth")]
        public double Width { get; set; }

        [DisplayInputField("ScotomaHeight")]
        public double Height { get; set; }

        [DisplayInputField("ScotomaRed")]
        public double Red { get; set; }

        [DisplayInputField("ScotomaGreen")]
        public double Green { get; set; }

        [DisplayInputField("ScotomaBlue")]
        public double Blue { get; set; }

        [DisplayInputField("ScotomaAlpha")]
        public double Alpha { get; set; }
    }
}
