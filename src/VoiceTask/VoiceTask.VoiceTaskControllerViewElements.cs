using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// The voice scene's view: where the stimulus plays and where the answers are offered.
    /// </summary>
    public class VoiceTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public VoiceTaskStimulusViewElements StimulusElements;
        public VoiceTaskResponseViewElements ResponseElements;
    }
}
