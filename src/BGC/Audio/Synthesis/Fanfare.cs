namespace BGC.Audio.Synthesis;

/// <summary>
/// Fanfares played at the end of a level.
/// </summary>
public class Fanfare
{
    public readonly IBGCStream stream;

    private Fanfare(double duration)
    {
        stream = new SynthesizedSound(duration);
    }

    /// <summary>
    /// The two-second fanfare of a completed level.
    /// </summary>
    public static Fanfare LevelCompleteFanfare() => new Fanfare(2);
}
