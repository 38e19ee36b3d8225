using System;

namespace BGC.Audio.Synthesis;

/// <summary>
/// A synthesized feedback sound as the audio output plays it here: a silent mono stream of the
/// sound's length. The sample synthesis is not in this fragment, and the output keeps state only.
/// </summary>
public class SynthesizedSound : IBGCStream
{
    private const int SamplingRateHz = 44100;

    private readonly double duration;
    private int position;

    public SynthesizedSound(double duration)
    {
        this.duration = duration;
    }

    public int Channels => 1;

    public float SamplingRate => SamplingRateHz;

    public int TotalSamples => (int)(duration * SamplingRateHz);

    public int Read(float[] data, int offset, int count)
    {
        int read = Math.Max(0, Math.Min(count, TotalSamples - position));
        Array.Clear(data, offset, read);
        position += read;
        return read;
    }

    public double Duration() => duration;

    public void Reset()
    {
        position = 0;
    }
}
