using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace ACT.OpenInterval
{
    /// <summary>
    /// Open interval assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class OpenIntervalTaskEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("OpenIntervalTaskEngine");
    }
}
