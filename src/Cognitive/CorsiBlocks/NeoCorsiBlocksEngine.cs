using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace Cognitive.CorsiBlocks
{
    /// <summary>
    /// Corsi blocks task; its trials and scoring are not in the build.
    /// </summary>
    public class NeoCorsiBlocksEngine : MonoBehaviour
    {
        public void PrepareAssessment(CorsiBlocksStageInfo corsiBlocksStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("NeoCorsiBlocksEngine");
    }
}
