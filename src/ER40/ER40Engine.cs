using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace ER40
{
    /// <summary>
    /// ER40 emotion recognition task; its trials and scoring are not in the build.
    /// </summary>
    public class ER40Engine : MonoBehaviour
    {
        public void BeginTask(ER40StageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("ER40Engine");
    }
}
