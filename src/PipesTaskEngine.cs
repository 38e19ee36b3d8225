using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// CRM pipes assessment task; its trials and scoring are not in the build.
/// </summary>
public class PipesTaskEngine : MonoBehaviour
{
    public void BeginTask(AssessmentInfo assessment, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("PipesTaskEngine");
}
