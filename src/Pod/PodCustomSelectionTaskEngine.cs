using System;
using BGC.Scripting;
using UnityEngine;

namespace Pod
{
    /// <summary>
    /// Pod CustomSelection task; its trials and scoring are not in the build.
    /// </summary>
    public class PodCustomSelectionTaskEngine : MonoBehaviour
    {
        public void BeginTask(Stimuli.Pod.PodCustomSelectionStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PodCustomSelectionTaskEngine");
    }
}
