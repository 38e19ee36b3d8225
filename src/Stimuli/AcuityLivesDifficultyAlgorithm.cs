/*
 * Makes the inherited lives-based difficulty algorithm selectable for the acuity task. The empty
 * body only attaches six integer editor fields, each with a default inside its bounds of 1 to
 * Int32.MaxValue.
 */
#nullable enable
using UnityEngine;
using BGC.Parameters;
using System;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;

namespace Stimuli
{
    /// <summary>
    /// Bounds apply per field, so a MinimumDifficulty above MaximumDifficulty is not rejected by
    /// these attributes.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, Int32.MaxValue, "")]
    public class AcuityLivesDifficultyAlgorithm : LivesDifficultyAlgorithm
    {
        
    }
}
