using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace DSI
{
    /// <summary>
    /// Dichotic sentences assessment task; its trials and scoring are not in the build.
    /// </summary>
    public class DichoticSentencesTaskEngine : MonoBehaviour
    {
        public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DichoticSentencesTaskEngine");
    }
}
