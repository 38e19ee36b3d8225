using Algorithm.RandomDeviationAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The MOT stage's linear random deviation of the dots' direction.
    /// </summary>
    [PropertyChoiceTitle("Linear Deviation", "MotLinearRandomDeviation")]
    [DoubleFieldDisplay("DeviationChance", "Deviation Chance", 0.4, 0, 1)]
    [DoubleFieldDisplay("MaxDeviation", "Max Deviation", 0.2, 0, double.MaxValue)]
    public class MotLinearRandomDeviation : LinearRandomDeviation
    {
    }
}
