using System;

namespace RDK
{
    /// <summary>
    /// Everything a motion algorithm reads while it runs: the config, its derived pixel and frame
    /// values, the aperture, the boundary handler and the random source.
    /// </summary>
    public class RdkContext
    {
        public readonly RdkConfig Config;
        public readonly RdkDerived Derived;
        public readonly IAperture Aperture;
        public readonly IBoundaryHandler Boundary;
        public readonly Random Rng;

        /// <summary>
        /// Builds the aperture from the derived radius in pixels. A null seed draws a different
        /// sequence on each run.
        /// </summary>
        public RdkContext(RdkConfig config, int? seed = null)
        {
            Config = config;
            Derived = new RdkDerived(config);
            Aperture = config.CreateAperture(Derived.ApertureRadiusPx);
            Boundary = config.Boundary;
            Rng = seed.HasValue ? new Random(seed.Value) : new Random();
        }
    }
}
