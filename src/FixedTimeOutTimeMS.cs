using BGC.Parameters;

/// <summary>
/// The same answer time on every trial.
/// </summary>
[PropertyChoiceTitle("Fixed")]
[DoubleFieldDisplay("Value", "Time out", 5000, 0, double.MaxValue, "ms")]
public class FixedTimeOutTimeMS : SimpleValueStore<double>, ITimeOutTimeMS
{
    public double GetTimeOutTime() => Value;
}
