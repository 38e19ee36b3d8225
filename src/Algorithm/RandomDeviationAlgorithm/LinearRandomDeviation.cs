/*
 * Returns zero when an initial draw falls below DeviationChance, and otherwise a value spread
 * evenly around zero within ±|MaxDeviation|.
 */
using System;

namespace Algorithm.RandomDeviationAlgorithm;

using BGC.Mathematics;
using BGC.Parameters;

[PropertyChoiceTitle("Linear")]
public class LinearRandomDeviation : CommonPropertyGroup, IRandomDeviationAlgorithm
{
    [DisplayInputField("DeviationChance")]
    public double DeviationChance { get; set; }

    [DisplayInputField("MaxDeviation")]
    public double MaxDeviation { get; set; }

    public double GetDeviation()
    {
        var chanceOfNoDeviation = CustomRandom.NextDouble();
        if (chanceOfNoDeviation < DeviationChance)
            return 0;

        // Shifting by 0.5 and doubling maps a draw of 0 to −1 and 0.75 to 0.5, and the result is
        // then scaled by |MaxDeviation|, so a negative MaxDeviation behaves like its positive.
        return (CustomRandom.NextDouble() - 0.5) * 2 * Math.Abs(MaxDeviation);
    }
}
