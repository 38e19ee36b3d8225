using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A dot that leaves the aperture comes back in at the opposite point of its rim.
    /// </summary>
    [PropertyChoiceTitle("Angular Offset Wrap", "AngularOffsetWrap")]
    public class AngularOffsetWrapBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        public IBoundaryHandler CreateBoundary() => new ApertureBoundary(ApertureBoundary.Mode.AngularOffsetWrap);
    }
}
