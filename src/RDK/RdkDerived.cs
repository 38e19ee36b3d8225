using System;
using UnityEngine;

namespace RDK
{
    /// <summary>
    /// The pixel and frame values the algorithms use, worked out from an RdkConfig's degrees,
    /// milliseconds and screen geometry. "Frame" means one dot update, at FrameRate divided by
    /// UpdateRateDivisor.
    /// </summary>
    public class RdkDerived
    {
        public readonly float PixelsPerDegree;
        public readonly float ApertureRadiusPx;
        public readonly float DotSizePx;
        public readonly int DotCount;
        public readonly float VelocityPxPerFrame;
        public readonly int LifetimeFrames;
        /// <summary>
        /// Updates in the stimulus duration.
        /// </summary>
        public readonly int TotalFrames;

        public RdkDerived(RdkConfig config)
        {
            float updateRateHz = config.FrameRate / Math.Max(1, config.UpdateRateDivisor);

            if (config.FitToRadiusPixels.HasValue)
            {
                // The aperture is scaled to the given radius instead of the physical screen.
                PixelsPerDegree = config.FitToRadiusPixels.Value / config.ApertureRadiusDeg;
            }
            else
            {
                // Example: 800 px over 40 cm at 42 cm gives 20 px/cm * 0.733 cm/deg = 14.66 px/deg.
                float pixelsPerCm = config.ScreenResolutionX / config.ScreenWidthCm;
                float cmPerDegree = 2f * config.ViewingDistanceCm * Mathf.Tan(0.5f * Mathf.Deg2Rad);
                PixelsPerDegree = pixelsPerCm * cmPerDegree;
            }

            ApertureRadiusPx = config.ApertureRadiusDeg * PixelsPerDegree;
            DotSizePx = config.DotSizeArcmin / 60f * PixelsPerDegree;

            // Density is dots per square degree of aperture area.
            float apertureAreaDeg2 = Mathf.PI * config.ApertureRadiusDeg * config.ApertureRadiusDeg;
            DotCount = config.DotCountOverride >= 0
                ? config.DotCountOverride
                : Mathf.RoundToInt(config.DotDensity * apertureAreaDeg2);

            VelocityPxPerFrame = config.DotSpeedDegPerSec * PixelsPerDegree / updateRateHz;
            LifetimeFrames = Math.Max(1, Mathf.RoundToInt(config.DotLifetimeMs / 1000f * updateRateHz));
            TotalFrames = Math.Max(1, Mathf.RoundToInt(config.StimulusDurationMs / 1000f * updateRateHz));
        }
    }
}
