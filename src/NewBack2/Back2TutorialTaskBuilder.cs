/*
 * Builds the Back2 tutorial: a MuriTutorialTask with tutorial stimulus and response views, the
 * empty tutorial dataset, and a tutorial tros configured with nine back2 tutorial keys.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    public class Back2TutorialTaskBuilder : Back2AssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Unlike in the practice builder, the base algorithm and view settings are kept as
            // they are.
            return base.BaseBuilder();
        }
        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            // The tutorial dataset has no trials and no evaluator.
            return dataSource.DatasetWithKey("tutorial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
            // The keys are listed in numeric order from back2-01 to back2-09.
            config.tutorialKeys = new string[] { "back2-01", "back2-02", "back2-03", "back2-04", "back2-05", "back2-06", "back2-07", "back2-08", "back2-09" };

            return config;
        }
    }
}
