using Stimuli;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// One direction stimulus, with the assessment whose testing features say what else to show.
    /// </summary>
    public class DirectionTaskStimulusViewConfig : ITaskViewConfig
    {
        public AssessmentInfo AssessmentInfo;
    }
}
