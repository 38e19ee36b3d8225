using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Avdat task; its trials and scoring are not in the build.
/// </summary>
public class AvdatTaskEngine : MonoBehaviour
{
    public void BeginTask(AvdatStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("AvdatTaskEngine");
}
