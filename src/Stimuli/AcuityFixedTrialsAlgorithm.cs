/*
 * Makes the inherited fixed-trials algorithm selectable for the acuity task, with one text field
 * that defaults to a comma-separated list.
 */
#nullable enable
using UnityEngine;
using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Stimuli
{
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class AcuityFixedTrialsAlgorithm : FixedTrialsDifficultyAlgorithm
    {
        
    }
}
