using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The grid of stimulus locations: how many there are each way and how far apart, in degrees
    /// of visual angle.
    /// </summary>
    public interface IGridPropertiesOption : IPropertyGroup
    {
        int NumSpotsVertical { get; }
        double VerticalDegreeSeparation { get; }
        int NumSpotsHorizontal { get; }
        double HorizontalDegreeSeparation { get; }
    }
}
