/*
 * Plain settings for a dot-motion display. They cover frame timing, screen and aperture geometry,
 * and dot density, size, speed and lifetime. They also hold stimulus duration, signal direction
 * with coherence and direction range, and the motion algorithm, boundary handler and aperture
 * factory.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class RdkConfig
    {
        public float FrameRate = 60f;
        public int UpdateRateDivisor = 1;

        public float ApertureRadiusDeg = 2.5f;
        public float ViewingDistanceCm = 42f;
        public float ScreenWidthCm = 40f;
        public int ScreenResolutionX = 800;
        public int ScreenResolutionY = 600;

        public float DotDensity = 3.5f;
        public int DotCountOverride = -1;

        public float DotSizeArcmin = 14f;
        public float DotSpeedDegPerSec = 5f;
        public float StimulusDurationMs = 500f;
        public float DotLifetimeMs = 250f;

        public Vector3 SignalDirection = Vector3.right;
        /// <summary>
        /// The algorithms that use this divide it by 100, so 50 means half.
        /// </summary>
        public float CoherencePercent = 50f;
        public float DirectionRangeDeg = 40f;

        public IMotionAlgorithm Algorithm;
        public IBoundaryHandler Boundary;
        /// <summary>
        /// Defaults to building a CircularAperture from the given radius.
        /// </summary>
        public Func<float, IAperture> CreateAperture = r => new CircularAperture(r);

        public float? FitToRadiusPixels;
        public DirectionRangeDistribution DirectionRangeDistribution;
    }
}
