using BGC.Audio;
using TaskPattern;

/// <summary>
/// A voice trial's stimulus: the streams played one after the other.
/// </summary>
public class VoiceTaskStimulusViewConfig : ITaskViewConfig
{
    private readonly IBGCStream[] stimulus;

    public VoiceTaskStimulusViewConfig(IBGCStream[] stimulus)
    {
        this.stimulus = stimulus;
    }

    public IBGCStream[] GetStimulus() => stimulus;
}
