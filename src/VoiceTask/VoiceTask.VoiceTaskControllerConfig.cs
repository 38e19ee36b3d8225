using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Voice task controller config.
    /// </summary>
    public class VoiceTaskControllerConfig : ITaskControllerConfig
    {
        public VoiceTaskControllerViewElements viewElements;
        public VoiceTaskConfig taskConfig;
    }
}
