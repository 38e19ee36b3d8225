namespace BGC.Audio;

/// <summary>
/// The plots of a sound: its waveform, its spectrum, and the spectrum of its pulses.
/// </summary>
public enum PlotType
{
    Waveform,
    FrequencySpectrum,
    PulsedFrequencySpectrum
}
