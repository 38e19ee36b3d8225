using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// Moves the dots with the Limited Lifetime algorithm.
    /// </summary>
    [PropertyChoiceTitle("Limited Lifetime", "LimitedLifetime")]
    public class LimitedLifetimeOption : RdkMotionAlgorithmOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new LimitedLifetimeAlgorithm();
    }
}
