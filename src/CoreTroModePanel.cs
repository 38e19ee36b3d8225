using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// The Core Tro scene's panel, which shows a stage's intro or outro screen; the screen is not in the
/// build.
/// </summary>
public class CoreTroModePanel : MonoBehaviour
{
    public void BeginTask(CoreTroStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("CoreTroModePanel");
}
