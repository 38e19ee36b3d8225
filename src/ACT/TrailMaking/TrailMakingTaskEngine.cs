using System;
using BGC.Scripting;
using UnityEngine;

namespace ACT.TrailMaking
{
    /// <summary>
    /// Trail making task; its trials and scoring are not in the build.
    /// </summary>
    public class TrailMakingTaskEngine : MonoBehaviour
    {
        public void BeginTask(TrailMakingBaseStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("TrailMakingTaskEngine");
    }
}
