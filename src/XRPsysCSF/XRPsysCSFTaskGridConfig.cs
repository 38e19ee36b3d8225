namespace XRPsysCSF
{
    /// <summary>
    /// The grid of locations the CSF task places its patch on; separations in degrees of visual
    /// angle.
    /// </summary>
    public class XRPsysCSFTaskGridConfig
    {
        public int numSpotsVertical;
        public float VerticalDegreeSeparation;
        public int numSpotsHorizontal;
        public float HorizontalDegreeSeparation;
    }
}
