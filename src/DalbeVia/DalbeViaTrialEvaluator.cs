/*
 * Scores a response as correct when the selected index equals the item's correct value, e.g. index
 * 1 against correct 1 gives true.
 */
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(DalbeViaDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    } 
}
