namespace XRPsysCSF
{
    /// <summary>
    /// The Gabor patch the CSF task draws, as the stage entered it.
    /// </summary>
    public class GaborConfig
    {
        public double StimulusSize;
        public double BackgroundLuminance;
        public double PeakAmplitude;
        public double GaussianEnvelope;
        public double SpatialFrequency;
        public double Ramp;
        public double Pedestal;
        public int StimLocationX;
        public int StimLocationY;
    }
}
