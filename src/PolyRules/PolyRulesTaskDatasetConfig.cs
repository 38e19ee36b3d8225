/*
 * Inputs for building a dataset: loaded trial data, generation properties and the swap interval
 * bounds.
 */
namespace PolyRules
{
    public class PolyRulesTaskDatasetConfig
    {
        public int MinTrialsBetweenSwaps;
        public int MaxTrialsBetweenSwaps;

        public PolyRulesTrialDataConfigSet TrialDataConfigs { get; set; }
        public ITrialGenerationProperties TrialGenerationProps { get; set; }
    }
}
