/*
 * A trial is correct only when the chosen index equals its correct index; for example, correct 2
 * and chosen 2 gives true.
 */
using TaskPattern;
using NewMuriMulti;

namespace MuriMulti{
    public class MuriMultiTrialEvaluator : ITrialEvaluator
    {
        
        public bool Evaluate(MuriMultiDatasetItem trialConfig, int selectedIndex)
        {
        
        return (selectedIndex == trialConfig.correct);
        }
    }
}
