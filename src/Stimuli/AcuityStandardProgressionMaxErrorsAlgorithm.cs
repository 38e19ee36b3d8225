/*
 * Makes the inherited max-errors progression algorithm selectable for the acuity task. The empty
 * body only attaches integer editor fields and a ShortCircuiting toggle that defaults to off.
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
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 20, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, Int32.MaxValue, "")]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, Int32.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, Int32.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class AcuityStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm
    {
        
    }
}
