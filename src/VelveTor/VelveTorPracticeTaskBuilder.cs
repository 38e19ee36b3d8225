/*
 * Reuses the assessment builder's wiring but swaps in the practice dataset and instruction key. It
 * also replaces the algorithm config with a fixed count.
 */
using CoreTP;
using NewMuri;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// Runs each item of the "practice" dataset once, after the "practice" instruction screen.
    /// </summary>
    public class VelveTorPracticeTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // base.BaseBuilder has already stored the practice dataset on the config, so a dataset
            // of 10 items gives 10 trials.
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Trials.Count));
            // The default view config leaves progress hidden during practice.
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "practice" }
            };
        }
    }
}
