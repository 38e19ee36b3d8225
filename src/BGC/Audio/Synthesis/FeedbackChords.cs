namespace BGC.Audio.Synthesis;

/// <summary>
/// A correct (rising) or incorrect (falling) chord sequence from the given step of a note
/// progression, lasting duration seconds.
/// </summary>
public class FeedbackChords
{
    public readonly IBGCStream stream;

    public FeedbackChords(bool correct, int step, NoteProgression progression, int octave, double duration)
    {
        stream = new SynthesizedSound(duration);
    }
}
