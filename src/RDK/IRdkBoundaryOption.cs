using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A stage's choice of what happens to a dot that leaves the aperture.
    /// </summary>
    public interface IRdkBoundaryOption : IPropertyGroup
    {
        IBoundaryHandler CreateBoundary();
    }
}
