using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// The EFMat hub's config; its panel builds the default one, with no settings.
    /// </summary>
    public class EFMatHubTaskConfig : ITaskConfig
    {
    }
}
