using BGC.Parameters;

namespace CoreTro
{
    /// <summary>
    /// How a Core Tro screen fits an override image. The screen is not in this fragment, so it
    /// carries no settings.
    /// </summary>
    public class ImageFitterOptions : CommonPropertyGroup
    {
    }
}
