namespace CoreSpan
{
    /// <summary>
    /// A response view that takes a typed sequence: when the answer started and was submitted
    /// (epoch milliseconds), the answer, and the trial's target sequence.
    /// </summary>
    public interface ICoreSpanResponseSource
    {
        double ResponseStartTime { get; }
        double ResponseSubmitTime { get; }
        string GetResponse();
        string GetSequence();
    }
}
