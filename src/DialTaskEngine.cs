using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Dial assessment task; its trials and scoring are not in the build.
/// </summary>
public class DialTaskEngine : MonoBehaviour
{
    public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("DialTaskEngine");
}
