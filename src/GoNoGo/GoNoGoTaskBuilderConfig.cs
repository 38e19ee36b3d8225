/*
 * Holds the stage info, assessment info and script runtime context that task builders use. All
 * three are set once through the constructor and are read-only from outside.
 */
using BGC.UI;
using BGC.Scripting;

using System.Threading.Tasks;

namespace GoNoGo
{
	public class GoNoGoTaskBuilderConfig : TaskPattern.ITaskBuilderConfig
	{

	

        #region Task Stage and Assessment Info 

        public Stimuli.GoNoGoTaskStageInfo StageInfo { get; private set; }

        public Stimuli.AssessmentInfo AssessmentInfo { get; private set; }

        #endregion




        public GlobalRuntimeContext ScriptContext { get; private set; }



        public GoNoGoTaskBuilderConfig(Stimuli.GoNoGoTaskStageInfo stageInfo, Stimuli.AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
		{
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
		}

	}


}
