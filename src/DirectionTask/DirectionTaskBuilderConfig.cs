using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The stage info, assessment info and script context every direction task builder receives.
    /// </summary>
    public class DirectionTaskBuilderConfig : ITaskBuilderConfig
    {
        public DirectionTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public DirectionTaskBuilderConfig(DirectionTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
