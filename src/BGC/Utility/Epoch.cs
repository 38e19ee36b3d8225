using System;

namespace BGC.Utility
{
    /// <summary>
    /// The app's timestamps: milliseconds since 1970-01-01 UTC. The value is the wall-clock time when
    /// the class is first read, advanced by Unity's real-time clock since then, so it moves with the
    /// player loop's frames (and in simulated time wherever the engine's clock is simulated).
    /// </summary>
    public static class Epoch
    {
        private static readonly double startMilliseconds =
            DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - UnityEngine.Time.realtimeSinceStartupAsDouble * 1000.0;

        /// <summary>The current time in milliseconds since 1970-01-01 UTC.</summary>
        public static double Time => startMilliseconds + UnityEngine.Time.realtimeSinceStartupAsDouble * 1000.0;
    }
}
