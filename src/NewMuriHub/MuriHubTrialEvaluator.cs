using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    /// <summary>
    /// Scores an answer: button A (index 0) is non-match, correctResponse 1; button B (index 1)
    /// is match, correctResponse 2.
    /// </summary>
    public class MuriHubTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex + 1 == trialConfig.correctResponse;
        }
    }
}
