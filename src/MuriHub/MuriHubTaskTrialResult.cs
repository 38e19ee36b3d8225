namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskTrialResult</c> subclasses the <c>GeneralTaskTrialResult</c> model
    /// to add task specific logging. The base loggers are configured 
    /// to log each field in this sub-model as a separate column in the CSV.
    /// </summary>
    public class MuriHubTaskTrialResult : GeneralTaskTrialResult
    {
    }
}
