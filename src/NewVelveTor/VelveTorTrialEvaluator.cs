using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTrialEvaluator : ITrialEvaluator
    {
        /// <summary>
        /// An exact match of the response with the item's correct answer; a timeout arrives as 0.
        /// </summary>
        public bool Evaluate(VelveTorDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
