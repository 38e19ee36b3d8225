using System;
using BGC.Scripting;
using UnityEngine;

namespace Pod
{
    /// <summary>
    /// Pod OpenInterval task; its trials and scoring are not in the build.
    /// </summary>
    public class PodOpenIntervalTaskEngine : MonoBehaviour
    {
        public void BeginTask(Stimuli.Pod.PodOpenIntervalStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PodOpenIntervalTaskEngine");
    }
}
