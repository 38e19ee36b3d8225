using Downloadable;

namespace TaskCore
{
    /// <summary>
    /// A gamified stage that names the asset bundle its game scene's environment comes from.
    /// </summary>
    public interface IEnvironmentBundle
    {
        DownloadableAssetBundle EnvironmentAssetBundle { get; }
    }
}
