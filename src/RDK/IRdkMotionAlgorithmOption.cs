using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace RDK
{
    /// <summary>
    /// A stage's choice of dot-motion algorithm with its parameters: builds the algorithm, binds
    /// the parameters' value sources to the difficulty algorithm, and writes the next values into a
    /// dot config.
    /// </summary>
    public interface IRdkMotionAlgorithmOption : IPropertyGroup
    {
        IMotionAlgorithm CreateAlgorithm();

        void Initialize(IAdaptiveDifficultyAlgorithm algorithm);

        void ApplyToConfig(RdkConfig config);
    }
}
