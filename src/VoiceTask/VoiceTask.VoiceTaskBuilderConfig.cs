using BGC.Scripting;
using Stimuli;
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// The stage info, assessment info and script context every voice task builder receives.
    /// </summary>
    public class VoiceTaskBuilderConfig : ITaskBuilderConfig
    {
        public VoiceTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public VoiceTaskBuilderConfig(VoiceTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
