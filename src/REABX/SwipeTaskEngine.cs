using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace REABX
{
    /// <summary>
    /// REABX swipe assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class SwipeTaskEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("SwipeTaskEngine");
    }
}
