using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Rule switch task; its trials and scoring are not in the build.
/// </summary>
public class RuleSwitchEngine : MonoBehaviour
{
    public void BeginTask(RuleSwitchStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("RuleSwitchEngine");
}
