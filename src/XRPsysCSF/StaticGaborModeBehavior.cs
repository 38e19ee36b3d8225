namespace XRPsysCSF
{
    /// <summary>
    /// A still patch tilted by TiltDegrees.
    /// </summary>
    public class StaticGaborModeBehavior : IGaborModeBehavior
    {
        public double TiltDegrees { get; set; }
    }
}
