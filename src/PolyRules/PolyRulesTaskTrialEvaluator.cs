/*
 * Scores a response: a timeout is always wrong; otherwise the selected index must equal the
 * trial's correct index (0 for Answer1, 1 for Answer2).
 */
using TaskPattern;

namespace PolyRules
{
    public class PolyRulesTaskTrialEvaluator : ITrialEvaluator
    {
        private readonly PolyRulesTaskDatasetItem _trial;
        public PolyRulesTaskTrialEvaluator(PolyRulesTaskDatasetItem trial)
        {
            _trial = trial;
        }
        public bool Evaluate(bool timedOut, int selectedIndex)
        {
            if (timedOut)
                return false;

            return selectedIndex == _trial.correctIndex;
        }
    }
}
