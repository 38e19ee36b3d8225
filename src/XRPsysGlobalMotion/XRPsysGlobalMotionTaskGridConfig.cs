namespace XRPsysGlobalMotion
{
    /// <summary>
    /// The grid of locations the global-motion task places its dot field on; separations in
    /// degrees of visual angle.
    /// </summary>
    public class XRPsysGlobalMotionTaskGridConfig
    {
        public int numSpotsVertical;
        public float VerticalDegreeSeparation;
        public int numSpotsHorizontal;
        public float HorizontalDegreeSeparation;
    }
}
