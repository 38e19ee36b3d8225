using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Yes/no assessment task; its trials and scoring are not in the build.
/// </summary>
public class YesNoTaskEngine : MonoBehaviour
{
    public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("YesNoTaskEngine");
}
