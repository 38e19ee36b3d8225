using System;
using BGC.Scripting;
using UnityEngine;

namespace Pod
{
    /// <summary>
    /// Pod YesNo task; its trials and scoring are not in the build.
    /// </summary>
    public class PodYesNoTaskEngine : MonoBehaviour
    {
        public void BeginTask(Stimuli.Pod.PodYesNoStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PodYesNoTaskEngine");
    }
}
