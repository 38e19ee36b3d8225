using System;

namespace BGC.Audio.Midi.Synth
{
    /// <summary>
    /// Renders an instrument's note; the synthesizer is not in this fragment.
    /// </summary>
    public static class InstrumentLookup
    {
        public static IBGCStream GetNote(ReservedSoundSet instrument, double frequency, byte velocity) => throw new NotSupportedException("InstrumentLookup is not in this fragment");
    }
}
