/*
 * Defines the static gabor mode choice. It holds only a tilt (default 5 degrees) with no temporal
 * frequency, and copies that tilt into a new StaticGaborModeBehavior on each BuildBehavior call.
 */
#nullable enable
using System;
using BGC.Parameters;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    /// Static gabor mode.
    /// </summary>
    [PropertyChoiceTitle("Static", "")]
    [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5.0f, Double.MinValue, Double.MaxValue, "degrees")]
    public class StaticGaborModeOption : GaborModeOptionBase
    {
        [DisplayInputField("TiltDegrees")]
        public double TiltDegrees { get; set; }
        
        public override IGaborModeBehavior BuildBehavior()
        {
            return new StaticGaborModeBehavior()
            {
                TiltDegrees = TiltDegrees
            };
        }
    }
}
