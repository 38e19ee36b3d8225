namespace SOM.Core
{
    /// <summary>
    /// The same/different buttons of a SMET trial, its answer key and its response timeout
    /// (seconds, counted from the end of the music; zero or less waits for ever).
    /// </summary>
    public interface ISomSmetResponseConfig : ISomResponseConfig
    {
        float FeedbackDuration { get; }
        float ResponseTimeoutDuration { get; }
        bool AllowEarlyResponses { get; }
        string SameButtonLabel { get; }
        string DifferentButtonLabel { get; }
        bool SwapButtons { get; }
        bool CorrectAnswerIsSame { get; }
    }
}
