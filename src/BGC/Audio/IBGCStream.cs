namespace BGC.Audio;

/// <summary>
/// A sound to play: a stream of samples with a length, read from its start after Reset.
/// </summary>
public interface IBGCStream
{
    /// <summary>
    /// Length in seconds.
    /// </summary>
    double Duration();

    /// <summary>
    /// Goes back to the start.
    /// </summary>
    void Reset();
}
