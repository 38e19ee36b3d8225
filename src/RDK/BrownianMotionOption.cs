using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// Moves the dots with the Brownian Motion algorithm.
    /// </summary>
    [PropertyChoiceTitle("Brownian Motion", "BrownianMotion")]
    public class BrownianMotionOption : RdkMotionAlgorithmOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new BrownianMotionAlgorithm();
    }
}
