using Cysharp.Threading.Tasks;
using SOM.Core;

namespace SOM.Progression.PART
{
    /// <summary>
    /// What the SOM selection screen shows: the scheme and progress, the splash time (seconds),
    /// the genre audio still loading, and the notification center the SOM stages talk through.
    /// </summary>
    public class ProgressionUIConfig
    {
        public ProgressionScheme progressionScheme;
        public ProgressionSavedState savedState;
        public NotificationCenter notificationCenter;
        public float splashDuration;
        public UniTask loadingTask;
    }
}
