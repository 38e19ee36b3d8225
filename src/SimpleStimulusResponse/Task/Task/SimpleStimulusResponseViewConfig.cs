using BGC.Audio;
using SimpleStimulusResponse.Task.Timing;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Task
{
    /// <summary>
    /// One trial as the view shows it: the stimulus's text and sound (if it is one), the response
    /// labels, whether they are hidden, and the timing.
    /// </summary>
    public class SimpleStimulusResponseViewConfig : ITaskViewConfig
    {
        public string stimulusText;
        public IBGCStream sound;
        public string[] responseLabels;
        public bool hideLabels;
        public SimpleStimulusResponseTaskTimingConfig timing;
    }
}
