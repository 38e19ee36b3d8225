using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// The stage info, assessment info and script context every PolyRules round is built with.
    /// </summary>
    public class PolyRulesTaskBuilderConfig : ITaskBuilderConfig
    {
        public PolyRulesTaskStageInfo StageInfo { get; private set; }
        public AssessmentInfo AssessmentInfo { get; private set; }
        public GlobalRuntimeContext ScriptContext { get; private set; }

        public PolyRulesTaskBuilderConfig(PolyRulesTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }
}
