/*
 * Plays a video file through an AVPro MediaPlayer and reports its end once. Begin stores a
 * completion callback and starts playback; the player's event listener watches for FinishedPlaying
 * and then runs the stored callback.
 */
using RenderHeads.Media.AVProVideo;
using System;
using UnityEngine;

namespace CoreVideo
{
    public class CoreVideoPlayer : MonoBehaviour
    {
        [SerializeField] private MediaPlayer mediaPlayer;
        Action _videoTaskFinished;

        public void Begin(string videoPath, Action onFinished)
        {
            _videoTaskFinished = onFinished;
            // The callback is stored before playback starts, so it is already set when the
            // finished event arrives.
            PlayVideo(videoPath);
        }

        public void PlayVideo(string videoFilePath)
        {
            mediaPlayer.OpenMedia(MediaPathType.AbsolutePathOrURL, videoFilePath, true);
            mediaPlayer.Control.Play();
            mediaPlayer.Events.AddListener(OnVideoFinished);
        }

        void OnVideoFinished(MediaPlayer mp, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
        {
            if (eventType == MediaPlayerEvent.EventType.FinishedPlaying)
                FinishTask();
        }

        private void FinishTask()
        {
            // The field is cleared before the callback is invoked, so a repeated finished event
            // finds null and runs nothing more.
            Action onFinished = _videoTaskFinished;
            _videoTaskFinished = null;
            onFinished?.Invoke();
        }
    }
}
