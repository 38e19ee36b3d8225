// Stand-in for UnityEngine.AudioClip, AudioSource and Microphone (Unity engine): clips hold samples in memory and
// sources keep a play state and position that advance with the simulated clock; nothing is heard or recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Audio samples in memory: samples frames of channels interleaved floats at frequency Hz.</summary>
    public class AudioClip : Object
    {
        private float[] _data = new float[0];

        private AudioClip() { }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        /// <summary>Length in seconds.</summary>
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        /// <summary>A silent clip of lengthSamples frames.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples <= 0) throw new ArgumentException("Length of created clip must be larger than 0");
            if (channels <= 0) throw new ArgumentException("Number of channels in created clip must be greater than 0");
            if (frequency <= 0) throw new ArgumentException("Frequency in created clip must be greater than 0");
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, _data = new float[lengthSamples * channels] };
        }

        /// <summary>Copies interleaved samples from frame offsetSamples into data, wrapping round the clip's end.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (data == null || _data.Length == 0) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) data[i] = _data[(start + i) % _data.Length];
            return true;
        }

        /// <summary>Writes interleaved samples into the clip from frame offsetSamples, wrapping round the clip's end.</summary>
        public bool SetData(float[] data, int offsetSamples)
        {
            if (data == null || _data.Length == 0) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) _data[(start + i) % _data.Length] = data[i];
            return true;
        }
    }

    /// <summary>
    /// Plays a clip: the playback position advances with the unscaled simulated clock times pitch, and a
    /// non-looping clip stops by itself when the position reaches its length.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private AudioClip _clip;
        private bool _playing;
        private bool _paused;
        private double _clock;      // clock when the position was _position
        private float _position;    // seconds into the clip
        private double _oneShotEnd = double.NegativeInfinity;
        private float _volume = 1f;

        private static double Now => Time.unscaledTimeAsDouble;

        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }

        /// <summary>The clip; assigning another clip stops playback.</summary>
        public AudioClip clip
        {
            get => _clip;
            set
            {
                if (ReferenceEquals(_clip, value)) return;
                Stop();
                _clip = value;
            }
        }

        /// <summary>True while the clip (or a one-shot) is playing and not paused.</summary>
        public bool isPlaying
        {
            get
            {
                Advance();
                return (_playing && !_paused) || Now < _oneShotEnd;
            }
        }

        /// <summary>Playback position in seconds.</summary>
        public float time
        {
            get { Advance(); return _playing && !_paused ? Position() : _position; }
            set
            {
                float len = _clip != null ? _clip.length : 0f;
                _position = Mathf.Clamp(value, 0f, len);
                _clock = Now;
            }
        }

        private float Position()
        {
            float p = _position + (float)(Now - _clock) * Math.Abs(pitch);
            float len = _clip != null ? _clip.length : 0f;
            if (loop && len > 0f) p %= len;
            return p;
        }

        /// <summary>Ends playback of a non-looping clip whose position has reached its length.</summary>
        private void Advance()
        {
            if (!_playing || _paused || loop) return;
            if (_clip == null || Position() >= _clip.length)
            {
                _playing = false;
                _position = 0f;
            }
        }

        /// <summary>Starts the clip from the current position (from the start if it was already playing).</summary>
        public void Play()
        {
            if (_clip == null) return;
            if (isPlaying) _position = 0f;
            _playing = true;
            _paused = false;
            _clock = Now;
        }

        /// <summary>Plays the clip once over whatever is playing, without changing clip or position.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null) return;
            double end = Now + clip.length / Math.Max(Math.Abs(pitch), 1e-6f);
            if (end > _oneShotEnd) _oneShotEnd = end;
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
            _position = 0f;
            _oneShotEnd = double.NegativeInfinity;
        }

        public void Pause()
        {
            Advance();
            if (!_playing || _paused) return;
            _position = Position();
            _paused = true;
        }

        public void UnPause()
        {
            if (!_paused) return;
            _paused = false;
            _clock = Now;
        }

        /// <summary>
        /// Fills samples with the given channel of the clip just before the playback position, scaled by the
        /// volume: what the source is outputting now. Zeros when nothing is playing.
        /// </summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples, 0, samples.Length);
            if (!isPlaying || !_playing || _paused || mute || _clip == null || channel < 0 || channel >= _clip.channels) return;
            var frames = new float[samples.Length * _clip.channels];
            int end = (int)(Position() * _clip.frequency);
            int start = ((end - samples.Length) % _clip.samples + _clip.samples) % _clip.samples;
            _clip.GetData(frames, start);
            for (int i = 0; i < samples.Length; i++) samples[i] = frames[i * _clip.channels + channel] * _volume;
        }

        private void OnEnable()
        {
            if (playOnAwake && _clip != null && !isPlaying) Play();
        }

        private void OnDisable() => Stop();
    }

    /// <summary>
    /// Microphones: one fake device that "records" silence. A recording lasts in simulated time; a non-looping
    /// one stops by itself when the clip is full.
    /// </summary>
    public static class Microphone
    {
        private const string DeviceName = "Stand-in microphone";

        private sealed class Recording
        {
            public AudioClip Clip;
            public double Start;
            public bool Loop;
        }

        private static readonly Dictionary<string, Recording> s_Recordings = new Dictionary<string, Recording>();

        static Microphone() => EngineLoop.OnReset += () => s_Recordings.Clear();

        public static string[] devices => new[] { DeviceName };

        private static string Resolve(string deviceName) => string.IsNullOrEmpty(deviceName) ? DeviceName : deviceName;

        /// <summary>Starts recording into a new silent clip of lengthSec seconds; null for an unknown device.</summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            string device = Resolve(deviceName);
            if (device != DeviceName)
            {
                Debug.LogError($"Starting microphone failed: unknown device '{deviceName}'.");
                return null;
            }
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            s_Recordings[device] = new Recording { Clip = clip, Start = Time.unscaledTimeAsDouble, Loop = loop };
            return clip;
        }

        public static bool IsRecording(string deviceName)
        {
            if (!s_Recordings.TryGetValue(Resolve(deviceName), out Recording r)) return false;
            if (r.Loop || Time.unscaledTimeAsDouble - r.Start < r.Clip.length) return true;
            s_Recordings.Remove(Resolve(deviceName));
            return false;
        }

        public static void End(string deviceName) => s_Recordings.Remove(Resolve(deviceName));
    }
}
