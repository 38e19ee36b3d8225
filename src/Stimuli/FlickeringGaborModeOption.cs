/*
 * Defines the flickering gabor mode choice. It holds a tilt (default 5 degrees) and a non-negative
 * temporal frequency set in the editor, and copies both into a new FlickeringGaborModeBehavior on
 * every BuildBehavior call.
 */
#nullable enable
using System;
using BGC.Parameters;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    /// Flickering gabor mode.
    /// </summary>
    [PropertyChoiceTitle("Flickering", "")]
    [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5.0f, Double.MinValue, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("TemporalFrequency", "Temporal Frequency", 10.0f, 0.0f, Double.MaxValue, "")]
    public class FlickeringGaborModeOption : GaborModeOptionBase
    {
        [DisplayInputField("TiltDegrees")]
        public double TiltDegrees { get; set; }

        [DisplayInputField("TemporalFrequency")]
        public double TemporalFrequency { get; set; }

        /// <summary>
        /// Only the tilt and frequency reach the behavior; the inherited left and right counts are
        /// not copied here.
        /// </summary>
        public override IGaborModeBehavior BuildBehavior()
        {
            return new FlickeringGaborModeBehavior()
            {
                TiltDegrees = TiltDegrees,
                TemporalFrequency = TemporalFrequency
            };
        }
    }
}
