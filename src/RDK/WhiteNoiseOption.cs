using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// Moves the dots with the White Noise algorithm.
    /// </summary>
    [PropertyChoiceTitle("White Noise", "WhiteNoise")]
    public class WhiteNoiseOption : RdkMotionAlgorithmOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new WhiteNoiseAlgorithm();
    }
}
