namespace Mot
{
    /// <summary>
    /// MOT sizes in degrees of visual angle, with the viewing distance and the device's size (cm).
    /// </summary>
    public class MotSizingConfig
    {
        public float circularFieldRadius;
        public float dotRadius;
        public float viewingDistance;
        public float physicalHeight;
        public float physicalWidth;
        public float fixationDistance;
        public float dotsDistance;
        public bool circleFitsScreenSize;
        public double circleResizePadding;
    }
}
