namespace TaskPattern
{
    /// <summary>
    /// Base responder output: when the responder started and how long it listened, in seconds of
    /// game time.
    /// </summary>
    public class GeneralTaskResponderOutput : ITaskResponderOutput
    {
        public double startTime;
        public double elapsedTime;
    }
}
