using DirectionTask.Input;
using Stimuli;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// One direction trial as its views show it: the stimulus's direction and the algorithm's level
    /// it plays at, the assessment whose testing features say what else to show, how the direction
    /// is answered and which directions there are, and whether the cue shows after its time.
    /// </summary>
    public class DirectionTaskStimulusViewConfig : ITaskViewConfig
    {
        public AssessmentInfo AssessmentInfo;
        public string direction;
        public double level;
        public InputMode inputMode;
        public DirectionMode mode;
        public float cueTime;
        public bool showCue;
    }
}
