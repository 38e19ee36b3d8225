using System;
using BGC.Scripting;
using Stimuli.PL;
using UnityEngine;

namespace PL
{
    /// <summary>
    /// PL AB task; its trials and scoring are not in the build.
    /// </summary>
    public class ABTaskEngine : MonoBehaviour
    {
        public void BeginTask(PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("ABTaskEngine");
    }
}
