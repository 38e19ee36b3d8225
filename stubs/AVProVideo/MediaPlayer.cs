// Stand-in for RenderHeads.Media.AVProVideo (AVPro Video, a Unity video plug-in): a media player keeping state
// only. An opened MP4 file has the length its movie header gives; playback advances with the simulated clock
// and raises FinishedPlaying at the end. Nothing is decoded or shown.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum MediaPathType { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPersistentDataFolder }

    public enum ErrorCode { None, LoadFailed, DecodeFailed }

    /// <summary>The player's events: (player, event, error code).</summary>
    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Closing, Error }
    }

    /// <summary>Playback control of the opened media.</summary>
    public interface IMediaControl
    {
        void Play();
    }

    /// <summary>
    /// Opens a media file by path. The file must be an MP4 (ISO media) file: its length is read from the
    /// movie header ('moov'/'mvhd'); any other file, or none, raises Error with LoadFailed.
    /// </summary>
    public class MediaPlayer : MonoBehaviour, IMediaControl
    {
        private readonly MediaPlayerEvent events = new MediaPlayerEvent();
        private double duration = -1;
        private double position;
        private bool playing;

        public MediaPlayerEvent Events => events;
        public IMediaControl Control => this;
        public bool OpenMedia(MediaPathType pathType, string path, bool autoPlay = true)
        {
            duration = ReadMp4Duration(path);
            position = 0;
            playing = false;
            if (duration < 0)
            {
                Debug.LogError($"[AVProVideo] Cannot open media \"{path}\"");
                events.Invoke(this, MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed);
                return false;
            }
            events.Invoke(this, MediaPlayerEvent.EventType.MetaDataReady, ErrorCode.None);
            events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
            if (autoPlay) Play();
            return true;
        }

        public void Play()
        {
            if (duration < 0 || playing) return;
            playing = true;
            events.Invoke(this, MediaPlayerEvent.EventType.Started, ErrorCode.None);
        }

        private void Update()
        {
            if (!playing) return;
            position = Math.Min(duration, position + Time.deltaTime);
            if (position >= duration)
            {
                playing = false;
                events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
            }
        }

        /// <summary>Seconds in the file's movie header, or -1 when it has none.</summary>
        private static double ReadMp4Duration(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return -1;
            byte[] d = File.ReadAllBytes(path);
            long moov = FindBox(d, 0, d.Length, "moov", out long moovEnd);
            long mvhd = moov < 0 ? -1 : FindBox(d, moov, moovEnd, "mvhd", out _);
            if (mvhd < 0 || mvhd + 32 > d.Length) return -1;
            bool v1 = d[mvhd] == 1;
            long at = mvhd + (v1 ? 20 : 12);
            if (at + (v1 ? 12 : 8) > d.Length) return -1;
            double scale = ReadUInt(d, at, 4);
            double length = ReadUInt(d, at + 4, v1 ? 8 : 4);
            return scale > 0 ? length / scale : -1;
        }

        /// <summary>The start of the named box's content between start and end, or -1.</summary>
        private static long FindBox(byte[] d, long start, long end, string type, out long boxEnd)
        {
            boxEnd = -1;
            for (long i = start; i + 8 <= end;)
            {
                long size = (long)ReadUInt(d, i, 4);
                long header = 8;
                if (size == 1 && i + 16 <= end) { size = (long)ReadUInt(d, i + 8, 8); header = 16; }
                else if (size == 0) size = end - i;
                if (size < header) return -1;
                if (d[i + 4] == type[0] && d[i + 5] == type[1] && d[i + 6] == type[2] && d[i + 7] == type[3])
                {
                    boxEnd = Math.Min(end, i + size);
                    return i + header;
                }
                i += size;
            }
            return -1;
        }

        private static ulong ReadUInt(byte[] d, long at, int bytes)
        {
            ulong v = 0;
            for (int k = 0; k < bytes; k++) v = (v << 8) | d[at + k];
            return v;
        }
    }
}
