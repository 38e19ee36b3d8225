namespace XRPsysCSF
{
    /// <summary>
    /// A patch tilted by TiltDegrees that flickers at TemporalFrequency.
    /// </summary>
    public class FlickeringGaborModeBehavior : IGaborModeBehavior
    {
        public double TiltDegrees { get; set; }
        public double TemporalFrequency { get; set; }
    }
}
