using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A Corsi stage's choice of how sequence lengths go: an adaptive algorithm (CorsiLivesAlgorithm)
    /// or a fixed list of lengths (CorsiBlocksCustomTrialLength).
    /// </summary>
    public interface ICorsiBlocksAlgorithm : IPropertyGroup
    {
    }
}
