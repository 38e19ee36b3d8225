using System;
using BGC.Scripting;
using Stimuli.PL;
using UnityEngine;

namespace PL.LandoltC
{
    /// <summary>
    /// PL Landolt C task; its trials and scoring are not in the build.
    /// </summary>
    public class LandoltCTaskEngine : MonoBehaviour
    {
        public void BeginTask(PLAssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("LandoltCTaskEngine");
    }
}
