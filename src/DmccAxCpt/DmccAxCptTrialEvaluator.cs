/*
 * Scores a trial: true only when the selected response index equals the item's correct index. For
 * example, correct 1 with selection 1 gives true, and any other selection gives false.
 */
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt {
    public class DmccAxCptTrialEvaluator : ITrialEvaluator
    {
        
        public bool Evaluate(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
