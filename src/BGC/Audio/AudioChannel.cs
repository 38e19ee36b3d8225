namespace BGC.Audio;

/// <summary>
/// The channel of a stereo sound shown or played.
/// </summary>
public enum AudioChannel
{
    Left,
    Right,
    Both
}
