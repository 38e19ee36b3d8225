using System;
using UnityEngine;

namespace BGC.Audio
{
    /// <summary>
    /// Plays one stream at a time. Nothing is heard here: a stream plays for its duration in game
    /// time (or until stopped, when looping), and the callback runs when it ends.
    /// </summary>
    public class BGCClipPlayer : MonoBehaviour
    {
        private double endTime;
        private bool looping;
        private Action callback;

        public IBGCStream CurrentStream { get; private set; }

        public bool IsPlaying { get; private set; }

        /// <summary>
        /// How many streams were started.
        /// </summary>
        public int PlayCount { get; private set; }

        public void PlayStream(IBGCStream stream, bool isLooping = false, bool fade = false, Action callback = null)
        {
            CurrentStream = stream;
            looping = isLooping;
            this.callback = callback;
            endTime = Time.timeAsDouble + stream.Duration();
            IsPlaying = true;
            PlayCount++;
        }

        public void Stop(bool fade = false)
        {
            IsPlaying = false;
            callback = null;
        }

        private void Update()
        {
            if (IsPlaying && !looping && Time.timeAsDouble >= endTime)
            {
                IsPlaying = false;
                Action done = callback;
                callback = null;
                done?.Invoke();
            }
        }
    }
}
