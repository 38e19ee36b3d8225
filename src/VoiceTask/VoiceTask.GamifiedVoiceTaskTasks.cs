using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// The voice task as a game scene plays it: the stimulus and the answers go to the scene over
    /// the task event bus, and the scene reports the stimulus and answer times back.
    /// </summary>
    public class GamifiedVoiceTaskTasks : VoiceTaskTasks
    {
        protected override GeneralTaskView CreateStimulusView() => new TaskStimulusViewAdapter();

        protected override GeneralTaskResponseView CreateResponseView() => new GamifiedVoiceTaskResponseViewAdapter();
    }
}
