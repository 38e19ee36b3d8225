using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace Audiometry
{
    /// <summary>
    /// Digit sequence assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class DigitSequenceEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DigitSequenceEngine");
    }
}
