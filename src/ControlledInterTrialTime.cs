/*
 * Gives an inter-trial wait in milliseconds taken from the inherited controlled value, with editor
 * fields for base interval, convergence amplitude, bounds, standard value and step settings.
 */
using BGC.Parameters;

/// <summary>
/// A wait between trials that a difficulty algorithm may control.
/// </summary>
[PropertyChoiceTitle("Controlled")]
[DoubleFieldDisplay("BaseValue", "Base Interval", 1000, 0, 10000, "ms")]
[DoubleFieldDisplay("ConvergenceValue", "Convergence Amplitude", 0, 0, 10000, "ms")]
[DoubleFieldDisplay("Min", "Minimum", 250, 0, 10000, "ms")]
[DoubleFieldDisplay("Max", "Maximum", 2000, 0, 10000, "ms")]
[DoubleFieldDisplay("StandardValue", "Standard", 1000, 0, 10000, "ms")]
[DoubleFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 10, "")]
[DoubleFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 10, "")]
[DoubleFieldDisplay("BaseStepSize", "Base Step Size", 100, 0, 10000, "ms")]
public class ControlledInterTrialTime : ControlledDoubleProperty, IInterTrialsTimeMS
{
    /// <summary>
    /// Returns the inherited value as it stands; the 250 and 2000 ms bounds shown above are editor
    /// defaults, and nothing here clamps the result.
    /// </summary>
    public double GetInterTrialTime() => GetValue();
}
