/*
 * Makes the inherited simple staircase algorithm selectable for the acuity task. The empty body
 * only attaches integer editor fields for the difficulty range, the hit and error counts and the
 * step sizes.
 */
#nullable enable
using UnityEngine;
using BGC.Parameters;
using System;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;

namespace Stimuli
{
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, Int32.MaxValue, "")]
    public class AcuitySimpleStaircaseAlgorithm : SimpleStaircaseDifficultyAlgorithm
    {
        
    }
}
