// Stand-in for UnityEngine.Screen and QualitySettings (Unity engine): the display size (1920x1080 unless the host sets another) and the quality level.
namespace UnityEngine
{
    /// <summary>Size of the (simulated) display in pixels.</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        /// <summary>Sets the display size; the host calls this to simulate another screen.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    /// <summary>Named quality levels with a current index; nothing is rendered, so the level is only kept.</summary>
    public static class QualitySettings
    {
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

        private static int level = 5;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) =>
            level = Mathf.Clamp(index, 0, names.Length - 1);
    }
}
