using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace Lameback
{
    /// <summary>
    /// N-back task; its trials and scoring are not in the build.
    /// </summary>
    public class LameBackBase : MonoBehaviour
    {
        public void BeginNBackTask(NBackStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("LameBackBase");
    }
}
