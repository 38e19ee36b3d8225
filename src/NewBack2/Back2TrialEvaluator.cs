/*
 * Judges a Back2 response. A negative correctResponse accepts any selection; otherwise the
 * selection must equal it, so an expected 1 with selection 0 fails.
 */
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2TrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(Back2DatasetItem trialConfig, int selectedValue)
        {
            if (trialConfig.correctResponse < 0)
            {
                return true;
            }

            return trialConfig.correctResponse == selectedValue;
        }
    }
}
