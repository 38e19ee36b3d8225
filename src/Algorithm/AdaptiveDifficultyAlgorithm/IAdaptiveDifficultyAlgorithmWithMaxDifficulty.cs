namespace Algorithm.AdaptiveDifficultyAlgorithm;

/// <summary>
/// An algorithm whose highest level is known, so a level can be mapped onto a value range.
/// </summary>
public interface IAdaptiveDifficultyAlgorithmWithMaxDifficulty : IAdaptiveDifficultyAlgorithm
{
    int MaximumDifficulty { get; }
}
