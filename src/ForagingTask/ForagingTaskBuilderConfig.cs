using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// The stage info, assessment info and script context every foraging task builder receives.
    /// </summary>
    public class ForagingTaskBuilderConfig : ITaskBuilderConfig
    {
        public ForagingTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public ForagingTaskBuilderConfig(ForagingTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
