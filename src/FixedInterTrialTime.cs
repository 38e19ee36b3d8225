using BGC.Parameters;

/// <summary>
/// The same wait between every two trials.
/// </summary>
[PropertyChoiceTitle("Fixed")]
[DoubleFieldDisplay("Value", "Inter-trial interval", 1000, 0, double.MaxValue, "ms")]
public class FixedInterTrialTime : SimpleValueStore<double>, IInterTrialsTimeMS
{
    public double GetInterTrialTime() => Value;
}
