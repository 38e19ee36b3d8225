using System;
using UnityEngine;

namespace BGC.Audio
{
    /// <summary>
    /// Plays one stream at a time. Nothing is heard here: a stream plays for its duration in game
    /// time (or until stopped, when looping), and the callback runs when it ends. With
    /// deactivateOnStop the player's object is deactivated when the stream stops.
    /// </summary>
    public class BGCClipPlayer : MonoBehaviour
    {
        private double endTime;
        private bool looping;
        private bool deactivateOnStop;
        private Action callback;

        public IBGCStream CurrentStream { get; private set; }

        public bool IsPlaying { get; private set; }

        /// <summary>
        /// How many streams were started.
        /// </summary>
        public int PlayCount { get; private set; }

        public void PlayStream(IBGCStream stream, bool isLooping = false, bool fade = false, Action callback = null, bool deactivateOnStop = false)
        {
            CurrentStream = stream;
            looping = isLooping;
            this.callback = callback;
            this.deactivateOnStop = deactivateOnStop;
            endTime = Time.timeAsDouble + stream.Duration();
            IsPlaying = true;
            PlayCount++;
        }

        /// <summary>
        /// Stops the stream; its callback runs unless stopNextCallback.
        /// </summary>
        public void Stop(bool fade = false, bool stopNextCallback = true)
        {
            if (!IsPlaying)
            {
                return;
            }
            IsPlaying = false;
            Action done = stopNextCallback ? null : callback;
            callback = null;
            if (deactivateOnStop)
            {
                gameObject.SetActive(false);
            }
            done?.Invoke();
        }

        /// <summary>
        /// Forgets the stream without running its callback.
        /// </summary>
        public void Clear()
        {
            IsPlaying = false;
            CurrentStream = null;
            callback = null;
        }

        private void Update()
        {
            if (IsPlaying && !looping && Time.timeAsDouble >= endTime)
            {
                Stop(stopNextCallback: false);
            }
        }
    }
}
