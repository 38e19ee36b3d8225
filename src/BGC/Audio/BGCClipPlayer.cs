using UnityEngine;

namespace BGC.Audio;

/// <summary>
/// Plays one stream at a time through the audio output: playing a stream stops the one before,
/// and the stream stops by itself when its length has passed on the game clock. The output is
/// the audio device's, which keeps state only here.
/// </summary>
public class BGCClipPlayer : MonoBehaviour
{
    private IBGCStream stream;
    private float endTime;
    private bool deactivateOnStop;

    public bool IsPlaying => stream != null && Time.time < endTime;

    /// <summary>
    /// Starts the stream from where it is; with deactivateOnStop the player's GameObject is
    /// deactivated when it stops.
    /// </summary>
    public void PlayStream(IBGCStream stream, bool deactivateOnStop = false)
    {
        this.stream = stream;
        this.deactivateOnStop = deactivateOnStop;
        endTime = Time.time + (float)stream.Duration();
    }

    /// <summary>
    /// Stops the stream; stopNextCallback is the callback of a queued stream, of which there is
    /// none here.
    /// </summary>
    public void Stop(bool stopNextCallback = true)
    {
        if (stream == null)
        {
            return;
        }
        stream = null;
        if (deactivateOnStop)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stops and forgets the stream.
    /// </summary>
    public void Clear()
    {
        stream = null;
    }

    private void Update()
    {
        if (stream != null && Time.time >= endTime)
        {
            Stop();
        }
    }
}
