using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// PASAT Plus task; its trials and scoring are not in the build.
/// </summary>
public class PasatPlusEngine : MonoBehaviour
{
    public void BeginTask(PasatPlusStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PasatPlusEngine");
}
