/*
 * Makes the inherited recency-weighted accuracy algorithm selectable for the acuity task. The
 * empty body only attaches editor fields: three integer difficulty settings with a floor of 1 and
 * six fractions bounded to 0 through 1.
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
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0, 1, "")]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0, 1, "")]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", 0.75, 0, 1, "")]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", 0.75, 0, 1, "")]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0, 1, "")]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1, "")]
    public class AcuityRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm
    {
        
    }
}
