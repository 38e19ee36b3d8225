/*
 * Holds the editor-set gabor stimulus settings offered as the Default choice: size, grid location,
 * background luminance, amplitude, envelope, spatial frequency, ramp and pedestal. It also holds a
 * nested pick among the static, flickering and drifting mode options. Each DisplayInputField key
 * ties a property to the display attribute of the same key above the class.
 */
#nullable enable
using System;
using BGC.Parameters;

namespace Stimuli
{
    // Define the parameters in the 'gabor' section.
    [PropertyChoiceTitle("Default", "")]
    [DoubleFieldDisplay("StimulusSize", "Stimulus Size", 5.0f, Double.MinValue, Double.MaxValue, "")]
    [IntFieldDisplay("StimLocationX", "StimLocation X", 0, Int32.MinValue, Int32.MaxValue, "")]
    [IntFieldDisplay("StimLocationY", "StimLocation Y", 1, Int32.MinValue, Int32.MaxValue, "")]
    [DoubleFieldDisplay("BackgroundLuminance", "Background Luminance", 0.5f, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("PeakAmplitude", "Peak Amplitude (contrast x2)", 1f, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("GaussianEnvelope", "Gaussian Envelope", 4f, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("SpatialFrequency", "Spatial Frequency", 4f, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("Ramp", "Ramp", 250f, Double.MinValue, Double.MaxValue, "")]
    [DoubleFieldDisplay("Pedestal", "Pedestal", 1f, Double.MinValue, Double.MaxValue, "")]
    public class GaborPropertiesDefault : CommonPropertyGroup, IGaborPropertiesOption
    {
        [DisplayInputField("StimulusSize")]
        public double StimulusSize { get; set; }
        
        /// <summary>
        /// The location coordinates are whole numbers and may be negative. The defaults place the
        /// stimulus at (0, 1).
        /// </summary>
        [DisplayInputField("StimLocationX")]
        public int StimLocationX { get; set; }
        
        [DisplayInputField("StimLocationY")]
        public int StimLocationY { get; set; }
        
        [DisplayInputField("BackgroundLuminance")]
        public double BackgroundLuminance { get; set; }
        
        /// <summary>
        /// The label gives this value as contrast times two. The default of 1 has no practical
        /// bound, because every double field in this class spans Double.MinValue to
        /// Double.MaxValue.
        /// </summary>
        [DisplayInputField("PeakAmplitude")]
        public double PeakAmplitude { get; set; }
        
        [DisplayInputField("GaussianEnvelope")]
        public double GaussianEnvelope { get; set; }
        
        [DisplayInputField("SpatialFrequency")]
        public double SpatialFrequency { get; set; }
        
        [DisplayInputField("Ramp")]
        public double Ramp { get; set; }

        /// <summary>
        /// Only these three mode types are offered for selection. Each one builds its own behavior
        /// through the abstract BuildBehavior declared on GaborModeOptionBase.
        /// </summary>
        [AppendSelection(
            typeof(StaticGaborModeOption),
            typeof(FlickeringGaborModeOption),
            typeof(DriftingGaborModeOption))]
        public IGaborModeOption GaborMode { get; set; }
        
        [DisplayInputField("Pedestal")]
        public double Pedestal { get; set; }
    }
}
