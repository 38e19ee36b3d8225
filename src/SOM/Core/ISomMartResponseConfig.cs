using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// The instrument buttons of a MART trial, how many taps it asks for, and whether a single
    /// expected tap ends the trial at once (fading the music out).
    /// </summary>
    public interface ISomMartResponseConfig : ISomResponseConfig
    {
        List<SomResponseButtonConfig> Buttons { get; }
        int ExpectedTapCount { get; }
        bool EndTrialEarlyForSingleTap { get; }
        float FeedbackDuration { get; }
    }
}
