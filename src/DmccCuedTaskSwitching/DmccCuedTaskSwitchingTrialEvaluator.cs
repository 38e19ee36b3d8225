/*
 * Marks a response correct only when the selected index equals the trial's correct value; for
 * example, correct 1 with selection 0 gives false.
 */
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(DmccCuedTaskSwitchingDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
