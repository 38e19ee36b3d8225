using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    /// <summary>
    /// Scores an answer.
    /// </summary>
    public class MuriHubTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
        {
            // Every answer counts as correct, whatever the index.
            return true;
        }
    }
}
