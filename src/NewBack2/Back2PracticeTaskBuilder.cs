/*
 * Builds the practice task on top of the assessment builder: the practice dataset, a
 * Back2PracticeTask, and a tutorial tros configured with the single key practice.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    public class Back2PracticeTaskBuilder : Back2AssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // The algorithm length comes from the dataset's trial count, so _taskConfig.dataset
            // must already be set by the time the base builder returns.
            int numtrials = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numtrials));
            builder.SetTaskViewConfig(UseTaskViewConfig(false));

            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new Back2PracticeTask();
        }
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] { "practice" };

            return config;
        }
    }
}
