namespace BGC.Audio.Synthesis;

/// <summary>
/// The steps a run of feedback notes climbs by: the notes of a chord, or of the scale.
/// </summary>
public enum NoteProgression
{
    Arpeggio,
    Scale
}
