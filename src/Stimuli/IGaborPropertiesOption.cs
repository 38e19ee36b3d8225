using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The Gabor patch of a stage: its size, luminance, contrast and envelope, spatial frequency,
    /// ramp, pedestal, grid location and mode.
    /// </summary>
    public interface IGaborPropertiesOption : IPropertyGroup
    {
        double StimulusSize { get; }
        int StimLocationX { get; }
        int StimLocationY { get; }
        double BackgroundLuminance { get; }
        double PeakAmplitude { get; }
        double GaussianEnvelope { get; }
        double SpatialFrequency { get; }
        double Ramp { get; }
        double Pedestal { get; }
        IGaborModeOption GaborMode { get; }
    }
}
