namespace TaskPattern
{
    /// <summary>
    /// A request, usually from a response view, to end the running task; logged by the trial logger.
    /// </summary>
    public class AbortRequest
    {
        public AbortRequestType requestType;
        public string reason;
    }
}
