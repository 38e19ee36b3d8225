namespace MuriMulti
{
    /// <summary>
    /// The old MuriMulti task logger: the old hub's, which only hands each trial output to the
    /// accumulator (the trial and summary loggers write the logs).
    /// </summary>
    public class MuriMultiTaskLogger : MuriHub.MuriHubTaskLogger
    {
    }
}
