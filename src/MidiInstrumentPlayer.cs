/*
 * Plays a single note through a Unity AudioSource, taking a soundfont stream from InstrumentLookup
 * for the chosen instrument, frequency and velocity. PlayNote reads up to noteDuration seconds of
 * that stream into a new AudioClip and plays it. Unless looping is on, it schedules StopNote after
 * noteDuration. The isPlaying flag tracks the one active note, so a replay, an inspector edit
 * during Play mode, or destruction stops it first. Setters clamp their values and refresh the
 * inspector debug text, and helper methods play middle C or a timed C major scale.
 */
using UnityEngine;
using BGC.Audio;
using BGC.Audio.Midi.Synth;
using BGC.Audio.Midi;
using System;

public class MidiInstrumentPlayer : MonoBehaviour
{
    [Header("Pitch Control")]
    [SerializeField, Range(0, 127)] private byte midiNote = 60; // Middle C
    [SerializeField, Range(0, 127)] private byte velocity = 80;
    [SerializeField] private float noteDuration = 2f;
    
    [Header("Debug Info")]
    [SerializeField, TextArea(2, 4)] private string debugInfo = "";

    [Header("Instrument Settings")]
    [SerializeField] private ReservedSoundSet selectedInstrument = ReservedSoundSet.AcousticGrandPiano;

    [Header("Playback Settings")]
    [SerializeField] private bool playOnStart = false;
    [SerializeField] private bool loopNote = false;
    
    private AudioSource audioSource;
    private IBGCStream currentStream;
    private bool isPlaying = false;

    private double GetNoteFrequency(byte note)
    {
        // Calculate frequency based on MIDI note number
        // A4 (MIDI note 69) = 440 Hz
        // Formula: 440 * 2^((note - 69) / 12)
        return 440.0 * Math.Pow(2, (note - 69) / 12.0);
    }

    private string GetNoteName(byte note)
    {
        string[] noteNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
        // Octaves are numbered so that MIDI 60 is C4: 60 / 12 - 1 = 4 and 60 % 12 = 0 selects "C";
        // note 0 becomes C-1.
        int octave = (note / 12) - 1;
        string noteName = noteNames[note % 12];
        return $"{noteName}{octave}";
    }

    private void Awake()
    {
        // Get or add AudioSource
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        // Configure audio source
        audioSource.playOnAwake = false;
        // Looping starts off and is turned on only by PlayBGCStream when loopNote is set.
        audioSource.loop = false;
    }

    private void Start()
    {
        // Update debug info
        UpdateDebugInfo();

        // Play note if enabled
        if (playOnStart)
        {
            PlayNote();
        }
    }

    private void OnValidate()
    {
        // Update debug info in editor when values change
        UpdateDebugInfo();
        
        // If playing and parameters change, update the note
        if (isPlaying && Application.isPlaying)
        {
            StopNote();
            PlayNote();
        }
    }

    private void UpdateDebugInfo()
    {
        double frequency = GetNoteFrequency(midiNote);
        string noteName = GetNoteName(midiNote);
        debugInfo = 
            $"Instrument: {selectedInstrument}\n" +
            $"Note: {noteName} (MIDI {midiNote})\n" +
            $"Frequency: {frequency:F2} Hz\n" +
            $"Velocity: {velocity}";
    }

    [ContextMenu("Play Note")]
    public void PlayNote()
    {
        // Stopping first also cancels any pending timed StopNote, so it cannot cut the new note
        // short.
        if (isPlaying)
        {
            StopNote();
        }

        try
        {
            // Calculate frequency in Hz from MIDI note number
            double frequency = GetNoteFrequency(midiNote);

            // Get the soundfont stream for the selected instrument
            currentStream = InstrumentLookup.GetNote(selectedInstrument, frequency, velocity);

            if (currentStream != null)
            {
                // Convert BGC stream to AudioClip
                PlayBGCStream(currentStream);
                isPlaying = true;
                Debug.Log($"Playing {GetNoteName(midiNote)} ({frequency:F2} Hz) on {selectedInstrument}");

                // Looping notes keep playing until StopNote is called; other notes get a timed
                // stop after noteDuration seconds.
                if (!loopNote)
                {
                    Invoke(nameof(StopNote), noteDuration);
                }
            }
            else
            {
                Debug.LogError("Failed to create BGC stream for the selected instrument and note.");
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"Error playing note: {e.Message}");
        }
    }

    [ContextMenu("Stop Note")]
    public void StopNote()
    {
        if (isPlaying)
        {
            audioSource.Stop();
            isPlaying = false;
            // Cancelling here keeps an earlier scheduled stop from ending a note started later.
            CancelInvoke(nameof(StopNote));
            Debug.Log("Stopped playing note");
        }
    }

    private void PlayBGCStream(IBGCStream stream)
    {
        // Create a temporary audio clip for MIDI playback
        int sampleRate = 44100; // CD quality
        int channels = stream.Channels;
        // The length counts interleaved samples across all channels. With 2 s, 44100 Hz and 2
        // channels the cap is 176400, and it is lowered further if the stream has fewer
        // TotalSamples.
        int length = Mathf.Min(stream.TotalSamples, (int)(noteDuration * sampleRate * channels));
        
        float[] audioData = new float[length];
        stream.Read(audioData, 0, length);

        // AudioClip.Create takes samples per channel, so 176400 interleaved samples become 88200
        // frames.
        AudioClip clip = AudioClip.Create($"MidiNote_{midiNote}", length / channels, channels, sampleRate, false);
        clip.SetData(audioData, 0);
        
        audioSource.clip = clip;
        audioSource.Play();
        
        // If looping is enabled, we need to regenerate and restart the audio
        if (loopNote)
        {
            // Looping repeats the same generated clip; the stream is not read again.
            audioSource.loop = true;
        }
    }

    // Public methods for runtime control
    public void SetInstrument(ReservedSoundSet instrument)
    {
        selectedInstrument = instrument;
        UpdateDebugInfo();
    }

    public void SetMidiNote(byte note)
    {
        // Keeps the value a valid MIDI number; for example, 200 becomes 127.
        midiNote = (byte)Mathf.Clamp(note, 0, 127);
        UpdateDebugInfo();
    }

    public void SetVelocity(byte vel)
    {
        velocity = (byte)Mathf.Clamp(vel, 0, 127);
        UpdateDebugInfo();
    }

    public void PlayNoteWithParameters(ReservedSoundSet instrument, byte note, byte vel)
    {
        SetInstrument(instrument);
        SetMidiNote(note);
        SetVelocity(vel);
        PlayNote();
    }

    /// <summary>
    /// Stops any playing note and its pending timed stop when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        StopNote();
    }

    // Example methods for testing specific notes
    [ContextMenu("Play Middle C")]
    public void PlayMiddleC()
    {
        // Keeps the current instrument and velocity, but leaves midiNote set to 60 afterwards.
        PlayNoteWithParameters(selectedInstrument, 60, velocity);
    }

    [ContextMenu("Play C Major Scale")]
    public void PlayCMajorScale()
    {
        StartCoroutine(PlayScaleCoroutine());
    }

    private System.Collections.IEnumerator PlayScaleCoroutine()
    {
        // Each note sounds for 0.5 s followed by 0.1 s of silence, so the eight notes take about
        // 4.8 s; the StopNote call here also cancels PlayNote's noteDuration timer.
        byte[] scale = { 60, 62, 64, 65, 67, 69, 71, 72 }; // C, D, E, F, G, A, B, C
        
        foreach (byte note in scale)
        {
            SetMidiNote(note);
            PlayNote();
            yield return new WaitForSeconds(0.5f);
            StopNote();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
