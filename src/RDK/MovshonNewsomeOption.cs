using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// Moves the dots with the Movshon-Newsome algorithm.
    /// </summary>
    [PropertyChoiceTitle("Movshon-Newsome", "MovshonNewsome")]
    public class MovshonNewsomeOption : RdkMotionAlgorithmOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new MovshonNewsomeAlgorithm();
    }
}
