namespace Vision
{
    /// <summary>
    /// A gabor patch of the field around the contour.
    /// </summary>
    public class Distractor : VisualStimulus
    {
    }
}
