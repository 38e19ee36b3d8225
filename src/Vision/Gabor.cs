namespace Vision
{
    /// <summary>
    /// A gabor patch; a target belongs to the contour.
    /// </summary>
    public class Gabor : VisualStimulus
    {
        public bool IsTarget { get; set; }
    }
}
