/*
 * Builds the tutorial task by reusing the assessment wiring with the tutorial task, the tutorial
 * stimulus and response views, and the "tutorial" dataset, which the data source creates with zero
 * trials. The Tros config lists four keys, stroop-01 to stroop-04.
 */
using CoreTP;

using TaskPattern;

using NewMuri;

namespace NewDmccStroop
{
    public class DmccStroopTutorialTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Only delegates, so the stimulus set and item configurator are still attached, here
            // over the empty tutorial dataset.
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

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "stroop-01", "stroop-02", "stroop-03", "stroop-04" }
            };
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }

    }
}
