using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A dot that leaves the aperture's bounding box comes back in on the opposite edge.
    /// </summary>
    [PropertyChoiceTitle("Box Wrap", "BoxWrap")]
    public class BoxWrapBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        public IBoundaryHandler CreateBoundary() => new ApertureBoundary(ApertureBoundary.Mode.BoxWrap);
    }
}
