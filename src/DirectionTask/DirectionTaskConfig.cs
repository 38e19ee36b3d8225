using BGC.Parameters.Algorithms;
using DirectionTask.Input;
using Stimuli;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Everything the direction task runs with: the input and directions, the adaptive algorithm,
    /// which phases run, the timing and the assessment.
    /// </summary>
    public class DirectionTaskConfig : ITaskConfig
    {
        public InputMode InputMode;
        public DirectionMode DirectionMode;
        public IBinaryOutcomeAlgorithm Algorithm;
        public IStimulusDirection StimulusDirection;
        public bool EnablePractice;
        public bool EnableRemedial;
        public bool TaskOnly;
        public bool EnableTutorial;
        public bool UseTimeOut;
        public DirectionTaskTimingConfig TimingConfig;
        public AssessmentInfo AssessmentInfo;
        public DirectionTaskBuilderConfig BuilderConfig;
    }
}
