namespace XRPsysCSF
{
    /// <summary>
    /// A patch at OrientationDegrees that drifts at TemporalFrequency.
    /// </summary>
    public class DriftingGaborModeBehavior : IGaborModeBehavior
    {
        public double OrientationDegrees { get; set; }
        public double TemporalFrequency { get; set; }
    }
}
