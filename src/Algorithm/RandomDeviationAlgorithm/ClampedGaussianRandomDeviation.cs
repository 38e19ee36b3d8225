/*
 * Produces a random deviation: zero whenever an initial draw falls below DeviationChance,
 * otherwise a normal sample scaled by StandardDeviation and clamped to ±MaxDeviation.
 */
using System;

namespace Algorithm.RandomDeviationAlgorithm;

using BGC.Mathematics;
using BGC.Parameters;

[PropertyChoiceTitle("ClampedGaussian")]
public class ClampedGaussianRandomDeviation : CommonPropertyGroup, IRandomDeviationAlgorithm
{
    [DisplayInputField("DeviationChance")]
    public double DeviationChance { get; set; }

    [DisplayInputField("StandardDeviation")]
    public double StandardDeviation { get; set; }

    [DisplayInputField("MaxDeviation")]
    public double MaxDeviation { get; set; }

    public double GetDeviation()
    {
        var chanceOfNoDeviation = CustomRandom.NextDouble();
        if (chanceOfNoDeviation < DeviationChance)
            return 0;

        // Subtracting from 1 turns a draw of 0 into 1 before it reaches NormalDistribution.
        var randomVal1 = 1 - CustomRandom.NextDouble();
        var randomVal2 = 1 - CustomRandom.NextDouble();
        // With StandardDeviation 2 and MaxDeviation 3, a normal sample of 1.8 scales to 3.6 and is
        // clamped to 3. A negative MaxDeviation makes Math.Clamp throw, since the minimum would
        // exceed the maximum.
        return Math.Clamp(CustomRandom.NormalDistribution(randomVal1, randomVal2) * StandardDeviation, -MaxDeviation, MaxDeviation);
    }
}
