/*
 * Makes the inherited block-accuracy algorithm selectable for the acuity task. The empty body adds
 * no logic and only attaches editor fields with their defaults and bounds.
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
    /// Each bound applies to one field alone, so nothing here keeps MinimumCorrectToAdvance
    /// (default 3) at or below TrialsPerBlock (default 5).
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, Int32.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class AcuityBlockAccuracyAlgorithm : BlockAccuracyAlgorithm
    {
        
    }
}
