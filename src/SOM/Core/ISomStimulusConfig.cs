namespace SOM.Core
{
    /// <summary>
    /// What the game scene's stimulus manager plays for one trial; the task's mode says which of
    /// the mode configs (MART, SMET, Listening) it also is.
    /// </summary>
    public interface ISomStimulusConfig
    {
        SomTaskType Mode { get; }
        bool IsTutorial { get; }
        SomInstructionsConfig Instructions { get; }

        /// <summary>
        /// Whether an answer given while the music plays fades the music out early.
        /// </summary>
        bool AllowEarlyFadeOut { get; }
        float EarlyFadeOutDuration { get; }
    }
}
