namespace RDK
{
    /// <summary>
    /// Runs one kinematogram of a config: places the dots with the config's motion algorithm, then
    /// steps them one update at a time until the stimulus duration's updates have all run.
    /// </summary>
    public class RdkSimulation
    {
        private RdkContext ctx;
        private DotData[] dots;
        private DotSnapshot[] snapshot;
        private int frameIndex;

        public float DotSizePixels => ctx.Derived.DotSizePx;
        public float StimulusRadiusPixels => ctx.Derived.ApertureRadiusPx;

        /// <summary>
        /// Whether every update of the stimulus duration has run.
        /// </summary>
        public bool IsComplete => frameIndex >= ctx.Derived.TotalFrames;

        /// <summary>
        /// Starts a new run; a null seed draws a different run each time.
        /// </summary>
        public void Initialize(RdkConfig config, int? seed)
        {
            ctx = new RdkContext(config, seed);
            dots = new DotData[ctx.Derived.DotCount];
            snapshot = new DotSnapshot[dots.Length];
            frameIndex = 0;
            config.Algorithm.InitializeDots(dots, ctx);
        }

        /// <summary>
        /// Runs the next update and returns the dots' positions after it. The array is reused by
        /// the next call.
        /// </summary>
        public DotSnapshot[] AdvanceFrame()
        {
            ctx.Config.Algorithm.UpdateFrame(dots, frameIndex, ctx);
            frameIndex++;
            for (int i = 0; i < dots.Length; i++)
            {
                snapshot[i].X = dots[i].X;
                snapshot[i].Y = dots[i].Y;
            }
            return snapshot;
        }
    }
}
