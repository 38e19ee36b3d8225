/*
 * Returns zero when an initial draw falls below DeviationChance, and otherwise a normal sample
 * scaled by StandardDeviation with no bound on its size.
 */
namespace Algorithm.RandomDeviationAlgorithm;

using BGC.Mathematics;
using BGC.Parameters;

[PropertyChoiceTitle("Gaussian")]
public class GaussianRandomDeviation : CommonPropertyGroup, IRandomDeviationAlgorithm
{
    [DisplayInputField("DeviationChance")]
    public double DeviationChance { get; set; }

    [DisplayInputField("StandardDeviation")]
    public double StandardDeviation { get; set; }

    public double GetDeviation()
    {
        var chanceOfNoDeviation = CustomRandom.NextDouble();
        if (chanceOfNoDeviation < DeviationChance)
            return 0;

        var randomVal1 = 1 - CustomRandom.NextDouble();
        var randomVal2 = 1 - CustomRandom.NextDouble();
        // For example, a normal sample of −1.5 with StandardDeviation 2 gives −3.
        return CustomRandom.NormalDistribution(randomVal1, randomVal2) * StandardDeviation;
    }
}
