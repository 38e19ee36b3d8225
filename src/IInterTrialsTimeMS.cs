/// <summary>
/// The wait between two trials, in ms.
/// </summary>
public interface IInterTrialsTimeMS : BGC.Parameters.IPropertyGroup
{
    double GetInterTrialTime();
}
