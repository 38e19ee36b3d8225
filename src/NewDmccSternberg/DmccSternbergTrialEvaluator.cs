/*
 * Marks a trial correct when the selected index equals the item's correct value, for example 1 and
 * 1.
 */
using TaskPattern;

namespace NewDmccSternberg
{
    public class DmccSternbergTrialEvaluator : ITrialEvaluator {
        public bool Evaluate(DmccSternbergDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
