using System;
using BGC.Scripting;
using Stimuli.PL;
using UnityEngine;

namespace PL.Periphery
{
    /// <summary>
    /// PL periphery task; its trials and scoring are not in the build.
    /// </summary>
    public class PeripheryTaskEngine : MonoBehaviour
    {
        public void BeginTask(PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PeripheryTaskEngine");
    }
}
