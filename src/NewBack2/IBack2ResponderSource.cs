namespace NewBack2
{
    /// <summary>
    /// The view the trial's response times are read from: when the answer buttons appeared and when
    /// one was tapped, in Epoch milliseconds and in seconds on the real-time (hardware) clock.
    /// </summary>
    public interface IBack2ResponderSource
    {
        double GetResponseTime();

        double GetResponseStartTime();

        double GetResponseTimeHW();

        double GetResponseStartTimeHW();
    }
}
