/*
 * Makes the inherited fixed-difficulty algorithm selectable for the acuity task, with one editor
 * field that defaults to 1 and has a minimum of 1.
 */
#nullable enable
using UnityEngine;
using BGC.Parameters;
using System;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace Stimuli
{
    [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, Int32.MaxValue, "")]
    public class AcuityFixedDifficultyAlgorithm : FixedDifficultyAlgorithm
    {
        
    }
}
