namespace RDK
{
    /// <summary>
    /// How a dot's direction is spread within the direction range around the signal direction.
    /// </summary>
    public enum DirectionRangeDistribution
    {
        /// <summary>
        /// Every offset within the range is equally likely.
        /// </summary>
        Uniform = 0,

        /// <summary>
        /// Offsets follow a normal curve with a standard deviation of half the half-range, cut off
        /// at the range edges.
        /// </summary>
        Gaussian = 1
    }
}
