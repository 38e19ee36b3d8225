/*
 * Defines the drifting gabor mode choice. It holds an orientation (default 0 degrees) and a
 * non-negative temporal frequency set in the editor, and copies both into a new
 * DriftingGaborModeBehavior each time BuildBehavior is called.
 */
#nullable enable
using System;
using BGC.Parameters;
using XRPsysCSF;

namespace Stimuli
{
    /// <summary>
    /// Drifting gabor mode.
    /// </summary>
    [PropertyChoiceTitle("Drifting", "")]
    [DoubleFieldDisplay("OrientationDegrees", "Orientation Degrees", 0.0f, Double.MinValue, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("TemporalFrequency", "Temporal Frequency", 10.0f, 0.0f, Double.MaxValue, "")]
    public class DriftingGaborModeOption : GaborModeOptionBase
    {
        [DisplayInputField("OrientationDegrees")]
        public double OrientationDegrees { get; set; }

        [DisplayInputField("TemporalFrequency")]
        public double TemporalFrequency { get; set; }
        
        /// <summary>
        /// The NumLefts and NumRights counts inherited from the base stay on the option and are not
        /// copied into this behavior.
        /// </summary>
        public override IGaborModeBehavior BuildBehavior()
        {
            return new DriftingGaborModeBehavior()
            {
                OrientationDegrees = OrientationDegrees,
                TemporalFrequency = TemporalFrequency
            };
        }
    }
}
