/*
 * Scores responses against a dataset item: EvaluateCue is true when the selected index equals
 * cueCorrectResponse, and EvaluateProbe when it equals correct. For example, correct 1 and a
 * selection of 1 gives true.
 */
using TaskPattern;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt trial evaluator class.
    /// </summary>
    public class DmccAxCptTrialEvaluator : ITrialEvaluator
    {

        public bool EvaluateCue(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return (selectedIndex == trialConfig.cueCorrectResponse);
        }

        public bool EvaluateProbe(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return (selectedIndex == trialConfig.correct);
        }
    }
}
