using System.Collections.Generic;

namespace Vision
{
    /// <summary>
    /// A contour shape in the unit square around the origin, made of sub-contours; sub-contour 0 is
    /// its centre line.
    /// </summary>
    public interface IContour
    {
        ContourClass ContourClass { get; }

        ISubContour GetSubContour(int index);

        IEnumerable<ISubContour> GetSubContours();
    }
}
