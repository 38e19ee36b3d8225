using System;
using BGC.Scripting;
using Stimuli.PL;
using UnityEngine;

namespace PL
{
    /// <summary>
    /// PL yes/no task; its trials and scoring are not in the build.
    /// </summary>
    public class YesNoTaskEngine : MonoBehaviour
    {
        public void BeginTask(PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("YesNoTaskEngine");
    }
}
