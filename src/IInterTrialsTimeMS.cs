/// <summary>
/// The wait between two trials, in ms.
/// </summary>
public interface IInterTrialsTimeMS : BGC.Parameters.IPropertyGroup
{
    double GetInterTrialTime();
}

/// <summary>
/// Reading an inter-trial wait in seconds.
/// </summary>
public static class InterTrialsTimeMSExtensions
{
    /// <summary>
    /// The wait in seconds; 1 s when there is none (a task run without a stage).
    /// </summary>
    public static float SecondsOrOne(this IInterTrialsTimeMS time) => time != null ? (float)(time.GetInterTrialTime() / 1000) : 1f;
}
