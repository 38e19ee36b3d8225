/*
 * Marks a trial correct only when the selected index equals the item's correct value.
 */
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(LanneVoDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
