using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace SkinningTask
{
    /// <summary>
    /// The stage info, assessment info and script context every skinning task builder receives.
    /// </summary>
    public class SkinningTaskBuilderConfig : ITaskBuilderConfig
    {
        public SkinningTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public SkinningTaskBuilderConfig(SkinningTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
