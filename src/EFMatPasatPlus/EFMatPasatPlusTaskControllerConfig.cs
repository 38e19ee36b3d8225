using TaskPattern;

namespace EFMatPasatPlus
{
    /// <summary>
    /// The PASAT Plus controller's config; its panel hands it nothing.
    /// </summary>
    public class EFMatPasatPlusTaskControllerConfig : ITaskControllerConfig
    {
    }
}
