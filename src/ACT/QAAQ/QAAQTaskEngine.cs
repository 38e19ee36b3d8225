using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace ACT.QAAQ
{
    /// <summary>
    /// QAAQ (4I2A) assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class QAAQTaskEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("QAAQTaskEngine");
    }
}
