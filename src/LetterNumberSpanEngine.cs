using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Letter-number span task; its trials and scoring are not in the build.
/// </summary>
public class LetterNumberSpanEngine : MonoBehaviour
{
    public void BeginTask(LetterNumberStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("LetterNumberSpanEngine");
}
