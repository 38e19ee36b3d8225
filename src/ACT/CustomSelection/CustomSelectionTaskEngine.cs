using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace ACT.CustomSelection
{
    /// <summary>
    /// Custom selection assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class CustomSelectionTaskEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("CustomSelectionTaskEngine");
    }
}
