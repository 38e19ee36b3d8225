using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// The stage info, assessment info and script context every MNRead task builder receives.
    /// </summary>
    public class NewMNReadTaskBuilderConfig : ITaskBuilderConfig
    {
        public NewMNReadTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public NewMNReadTaskBuilderConfig(NewMNReadTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
