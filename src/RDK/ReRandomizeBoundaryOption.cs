using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A dot that leaves the aperture reappears at a random point inside it.
    /// </summary>
    [PropertyChoiceTitle("Re-randomize", "ReRandomize")]
    public class ReRandomizeBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        public IBoundaryHandler CreateBoundary() => new ApertureBoundary(ApertureBoundary.Mode.ReRandomize);
    }
}
