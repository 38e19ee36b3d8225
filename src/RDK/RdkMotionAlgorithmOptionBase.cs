using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A motion algorithm choice whose coherence (percent of signal dots) comes from a value
    /// source, so the difficulty algorithm can drive it.
    /// </summary>
    public abstract class RdkMotionAlgorithmOptionBase : CommonPropertyGroup, IRdkMotionAlgorithmOption
    {
        [PropertyGroupTitle("Coherence")]
        [ValueSourceSelection(50)]
        public IValueSource Coherence { get; set; }

        public abstract IMotionAlgorithm CreateAlgorithm();

        public void Initialize(IAdaptiveDifficultyAlgorithm algorithm)
        {
            this.InitializeValueSources(algorithm);
        }

        /// <summary>
        /// Steps every value source once and writes the values into the config.
        /// </summary>
        public virtual void ApplyToConfig(RdkConfig config)
        {
            config.CoherencePercent = (float)Coherence.Step();
        }
    }
}
