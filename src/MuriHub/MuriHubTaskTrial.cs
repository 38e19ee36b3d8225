namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskTrial</c> subclasses <c>GeneralTaskTrial</c> for this task.
    /// </summary>
    public class MuriHubTaskTrial : GeneralTaskTrial
    {
    }
}
