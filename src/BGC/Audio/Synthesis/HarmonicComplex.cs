namespace BGC.Audio.Synthesis;

/// <summary>
/// A harmonic tone on the given step of a note progression, lasting duration seconds.
/// </summary>
public class HarmonicComplex
{
    public readonly IBGCStream stream;

    public HarmonicComplex(int step, NoteProgression progression, int octave, int harmonics, double duration)
    {
        stream = new SynthesizedSound(duration);
    }
}
