namespace Ufov
{
    /// <summary>
    /// Sizes in degrees of visual angle, turned into screen units from the viewing distance and the
    /// device's physical size (cm): the circular field, target, distractors and central stimulus,
    /// and the three distractor rings' eccentricities.
    /// </summary>
    public class UfovSizingConfig
    {
        public float circularFieldRadius;
        public bool circleFitsScreenSize;
        public double circleResizePadding;
        public float targetSize;
        public float distractorSize;
        public float centralStimulusSize;
        public float distractor1Eccentricity;
        public float distractor2Eccentricity;
        public float distractor3Eccentricity;
        public float viewingDistance;
        public float physicalHeight;
        public float physicalWidth;
    }
}
