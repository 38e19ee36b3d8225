using BGC.Parameters.Algorithms;
using LightJson;
using Stimuli;
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Everything the voice task runs with: the algorithm, the timing, the answer layout, how many
    /// trial sets and answers at most, the assessment, the tutorial flag and the trial-block
    /// override (a JSON array of trial-set ids, or an object with one under "trialSets").
    /// </summary>
    public class VoiceTaskConfig : ITaskConfig
    {
        public IBinaryOutcomeAlgorithm Algorithm;
        public VoiceTaskTimingConfig TimingConfig;
        public bool UseTimeOut;
        public Layout layout;
        public float startRotation;
        public float itemRotation;
        public float circleOffset;
        public float sizeOffset;
        public IMaxSet maxNumberOfResponseSet;
        public IMaxAnswer maxNumberOfAnswer;
        public AssessmentInfo AssessmentInfo;
        public VoiceTaskBuilderConfig BuilderConfig;
        public bool EnableTutorial;
        public JsonValue TrialBlockJsonOverride;
    }
}
