namespace TaskPattern
{
    /// <summary>
    /// Base trial config; tasks derive their own with the settings their trials need.
    /// </summary>
    public class GeneralTaskTrialConfig : ITaskTrialConfig
    {
    }
}
