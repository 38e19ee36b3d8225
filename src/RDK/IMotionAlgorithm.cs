namespace RDK
{
    /// <summary>
    /// Moves the dots of a random-dot kinematogram: places them once, then changes them in place
    /// on every update frame.
    /// </summary>
    public interface IMotionAlgorithm
    {
        /// <summary>
        /// Gives every dot a random position inside the aperture, a direction and a starting age.
        /// </summary>
        void InitializeDots(DotData[] dots, RdkContext ctx);

        /// <summary>
        /// Advances every dot by one update; frameIndex counts updates from 0.
        /// </summary>
        void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx);
    }
}
