using EFMatCongruency;
using UnityEngine;

/// <summary>
/// Base mode panel of the EFMat congruency-style tasks (rule switch): the EFMat panel with the
/// scene's congruency view elements.
/// </summary>
public class EFMatCongruencyTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatCongruencyTaskControllerViewElements controllerViewElements;
}
