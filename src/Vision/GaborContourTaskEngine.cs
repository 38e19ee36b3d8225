namespace Vision
{
    /// <summary>
    /// The contour shapes of the gabor contour tasks. The contour task itself (its trials and
    /// scoring) is not in this fragment; the tutorial takes its shape from here.
    /// </summary>
    public static class GaborContourTaskEngine
    {
        public static IContour CreateContour(ContourClass contourClass)
        {
            return new CircleContour();
        }
    }
}
