using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// D2 cancellation task; its trials and scoring are not in the build.
/// </summary>
public class D2Engine : MonoBehaviour
{
    public void BeginTask(CancellationTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("D2Engine");
}
