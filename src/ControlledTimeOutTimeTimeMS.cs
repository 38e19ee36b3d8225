/*
 * Gives an answer time-out in milliseconds taken from the inherited controlled value, with editor
 * fields for base time-out, convergence amplitude, bounds, standard value and step settings.
 */
using BGC.Parameters;

/// <summary>
/// An answer time that a difficulty algorithm may control.
/// </summary>
[PropertyChoiceTitle("Controlled")]
[DoubleFieldDisplay("BaseValue", "Base Time Out", 5000, 0, 60000, "ms")]
[DoubleFieldDisplay("ConvergenceValue", "Convergence Amplitude", 0, 0, 60000, "ms")]
[DoubleFieldDisplay("Min", "Minimum", 1000, 0, 60000, "ms")]
[DoubleFieldDisplay("Max", "Maximum", 10000, 0, 60000, "ms")]
[DoubleFieldDisplay("StandardValue", "Standard", 5000, 0, 60000, "ms")]
[DoubleFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 10, "")]
[DoubleFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 10, "")]
[DoubleFieldDisplay("BaseStepSize", "Base Step Size", 500, 0, 60000, "ms")]
public class ControlledTimeOutTimeTimeMS : ControlledDoubleProperty, ITimeOutTimeMS
{
    /// <summary>
    /// Returns the inherited value unchanged; the 1000 and 10000 ms bounds above are editor
    /// defaults, and no clamping is done in this line.
    /// </summary>
    public double GetTimeOutTime() => GetValue();
}
