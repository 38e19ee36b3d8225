using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Cancellation timing: block lengths (s), the time per row and between rows (s), and a speed
    /// factor.
    /// </summary>
    public class EFMatCancellationTimingConfig : GeneralTaskTimingConfig
    {
        public int singleBlockLength;
        public int mixedBlockLength;
        public float timePerRow;
        public float itiTime;
        public float speedModifier;
    }
}
