using UnityEngine;

namespace SOM.Core
{
    /// <summary>
    /// One clip set: the clips of a song's instruments played together over the same stretch of
    /// the song (timing), each through the audio source of its instrument index. The set plays for
    /// the pad before, the fade-in, the stretch, the fade-out and the pad after.
    /// </summary>
    public class SomStimulusClipsInfo
    {
        /// <summary>
        /// One instrument's clip: its audio source, its mixer volume change (dB) and whether it is
        /// muted. clipName names the clip in the tracks bundle; audioClip is set once it is loaded.
        /// </summary>
        public class ClipInfo
        {
            public string clipName;
            public AudioClip audioClip;
            public int instrumentIndex;
            public float volumeModifier;
            public bool mute;
        }

        /// <summary>
        /// The stretch of the song (seconds into the clips) and the fades and silences around it.
        /// </summary>
        public class TimingInfo
        {
            public float startTime;
            public float endTime;
            public float fadeInDuration;
            public float fadeOutDuration;
            public float padSilenceBefore;
            public float padSilenceAfter;

            /// <summary>
            /// Where the clips start playing: the fade-in ends at startTime, or at the clip's start.
            /// </summary>
            public float CalcAudioSourceStartTime()
            {
                return Mathf.Max(0f, startTime - fadeInDuration);
            }
        }

        public ClipInfo[] clipInfos;
        public TimingInfo timing;

        public float CalcTotalPlayTime()
        {
            return timing.padSilenceBefore + timing.fadeInDuration + (timing.endTime - timing.startTime) + timing.fadeOutDuration + timing.padSilenceAfter;
        }

        public float CalcAudioSourceStartTime()
        {
            return timing.CalcAudioSourceStartTime();
        }
    }
}
