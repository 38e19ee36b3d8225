namespace NewDmccSternberg
{
    /// <summary>
    /// The view the responder reads the trial's times from (Epoch milliseconds): when the answer
    /// buttons appeared and when one was tapped.
    /// </summary>
    public interface IDmccSternbergResponderSource
    {
        double GetResponseTime();

        double GetResponseStartTime();
    }
}
