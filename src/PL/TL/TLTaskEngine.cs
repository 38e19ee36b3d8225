using System;
using BGC.Scripting;
using Stimuli.PL;
using UnityEngine;

namespace PL.TL
{
    /// <summary>
    /// PL TL task; its trials and scoring are not in the build.
    /// </summary>
    public class TLTaskEngine : MonoBehaviour
    {
        public void BeginTask(PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("TLTaskEngine");
    }
}
