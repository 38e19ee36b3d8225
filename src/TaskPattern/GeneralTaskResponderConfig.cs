namespace TaskPattern
{
    /// <summary>
    /// Base responder config; its timing gives the default response timeout.
    /// </summary>
    public class GeneralTaskResponderConfig
    {
        public GeneralTaskTimingConfig timingConfig;
    }
}
