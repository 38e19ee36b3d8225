namespace BGC.Audio.Synthesis;

/// <summary>
/// A synthesized feedback sound as the audio output plays it here: a stream of the sound's
/// length. The sample synthesis is not in this fragment, and the output keeps state only.
/// </summary>
public class SynthesizedSound : IBGCStream
{
    private readonly double duration;

    public SynthesizedSound(double duration)
    {
        this.duration = duration;
    }

    public double Duration() => duration;

    public void Reset()
    {
    }
}
