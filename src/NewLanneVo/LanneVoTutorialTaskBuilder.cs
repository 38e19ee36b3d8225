/*
 * Sets up the tutorial task: assessment setup with tutorial task and view types, the "tutorial"
 * dataset and five tutorial keys.
 */
using TaskPattern;
using NewMuri;
using CoreTP;
using NewMuri.Core;

namespace NewLanneVo
{
    public class LanneVoTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Adds nothing beyond the assessment setup.
            return base .BaseBuilder();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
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
            // The five keys are passed to MuriTutorialTros in this order.
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[]
                {
                    "simon-squared-01",
                    "simon-squared-02",
                    "simon-squared-03",
                    "simon-squared-04",
                    "simon-squared-05",
                }
            };
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            // Unlike the other builders, this reads the "tutorial" dataset.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
