using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

/// <summary>
/// Flanker task; its trials and scoring are not in the build. Its stimulus kinds are named here for
/// the Flanker stage.
/// </summary>
public class FlankerEngine : MonoBehaviour
{
    public void BeginTask(FlankerStageInfo stageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("FlankerEngine");

    /// <summary>
    /// The stimulus kinds the Flanker stage offers.
    /// </summary>
    public enum StimType { Arrows, CatsAndDogs }
}
