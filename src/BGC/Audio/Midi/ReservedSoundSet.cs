namespace BGC.Audio.Midi
{
    /// <summary>
    /// The instruments of the MIDI sound set.
    /// </summary>
    public enum ReservedSoundSet
    {
        AcousticGrandPiano = 0
    }
}
