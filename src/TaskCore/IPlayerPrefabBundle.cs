using Downloadable;

namespace TaskCore
{
    /// <summary>
    /// A gamified stage that names the asset bundle of each player model.
    /// </summary>
    public interface IPlayerPrefabBundle
    {
        DownloadableAssetBundle GetPlayerPrefabBundle(string playerName);
    }
}
