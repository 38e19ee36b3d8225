/*
 * Plays a trial's audio streams one after another, each finished stream starting the next, and
 * reports presenting done after the last one, or at once when there are none.
 */
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Plays the trial's streams back to back; presenting is done when the last has played.
    /// </summary>
    public class VoiceTaskStimulusView : GeneralTaskView
    {
        /// <summary>
        /// Index of the stream to play next; DoPresent sets it back to 0 for each trial.
        /// </summary>
        private int next;

        private VoiceTaskStimulusViewElements _elements => Elements as VoiceTaskStimulusViewElements;

        protected override bool DoPresent()
        {
            next = 0;
            PlayNext();
            return true;
        }

        private void PlayNext()
        {
            var stimulus = (Config as VoiceTaskStimulusViewConfig)?.GetStimulus();
            if (stimulus == null || next >= stimulus.Length)
            {
                PresentDone();
                return;
            }
            var stream = stimulus[next++];
            stream.Reset();
            // PlayNext as the callback chains the streams: with two, it plays 0, then 1, then
            // calls PresentDone.
            _elements.clipPlayer.PlayStream(stream, callback: PlayNext);
        }
    }
}
