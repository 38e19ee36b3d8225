namespace Algorithm.RandomDeviationAlgorithm;

using BGC.Parameters;

/// <summary>
/// Draws a random deviation to add to a value.
/// </summary>
public interface IRandomDeviationAlgorithm : IPropertyGroup
{
    double GetDeviation();
}
