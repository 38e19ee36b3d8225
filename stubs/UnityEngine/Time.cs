// Stand-in for UnityEngine.Time (Unity engine): simulated clock advanced only by EngineLoop.Step; never waits.
namespace UnityEngine
{
    /// <summary>Simulated frame time. Scaled time advances by dt * timeScale per frame, unscaled by dt.</summary>
    public static class Time
    {
        internal static double s_Time, s_Unscaled, s_FixedTime, s_LevelLoad;
        internal static float s_Delta, s_UnscaledDelta;
        internal static int s_Frame;
        internal static bool s_InFixed;
        static float s_TimeScale = 1f;

        public static float time => s_InFixed ? (float)s_FixedTime : (float)s_Time;
        public static double timeAsDouble => s_InFixed ? s_FixedTime : s_Time;
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
        public static float unscaledTime => (float)s_Unscaled;
        public static double unscaledTimeAsDouble => s_Unscaled;
        public static float unscaledDeltaTime => s_UnscaledDelta;
        /// <summary>
        /// This is simulated time, the same as unscaledTime, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static double realtimeSinceStartupAsDouble => s_Unscaled;
        /// <summary>
        /// This is not smoothed: it is the last frame's delta, whereas Unity averages recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => s_Delta;
        public static float fixedTime => (float)s_FixedTime;
        public static double fixedTimeAsDouble => s_FixedTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount => s_Frame;
        public static bool inFixedTimeStep => s_InFixed;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelLoad);

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }

        internal static void Reset()
        {
            s_Time = s_Unscaled = s_FixedTime = s_LevelLoad = 0;
            s_Delta = s_UnscaledDelta = 0f;
            s_Frame = 0;
            s_InFixed = false;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
            maximumDeltaTime = 0.3333333f;
        }
    }
}
