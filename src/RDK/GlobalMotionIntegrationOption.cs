using Algorithm.ValueSource;
using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// Moves the dots with the global-motion-integration algorithm, whose direction range also
    /// comes from a value source.
    /// </summary>
    [PropertyChoiceTitle("Global Motion Integration", "GlobalMotionIntegration")]
    public class GlobalMotionIntegrationOption : RdkMotionAlgorithmOptionBase
    {
        [PropertyGroupTitle("Direction Range")]
        [ValueSourceSelection(40)]
        public IValueSource DirectionRange { get; set; }

        public override IMotionAlgorithm CreateAlgorithm() => new GlobalMotionIntegrationAlgorithm();

        public override void ApplyToConfig(RdkConfig config)
        {
            base.ApplyToConfig(config);
            config.DirectionRangeDeg = (float)DirectionRange.Step();
        }
    }
}
