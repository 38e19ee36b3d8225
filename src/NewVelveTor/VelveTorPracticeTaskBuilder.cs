/*
 * Practice variant of the assessment builder: it loads the "practice" dataset, runs a
 * VelveTorPracticeTask and uses the single tutorial key "skip".
 */
using CoreTP;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorPracticeTaskBuilder : VelveTorAssessmentTaskBuilder
    {   
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // By this point the assessment setup has already stored the practice dataset, so the
            // count passed on is its trial count; 12 practice items give 12.
            int numTrials = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numTrials));
            // Uses the default view config, with includeProgess false.
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new VelveTorPracticeTask();
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[]
                {
                    "skip",
                }
            };
        }
    }
}
