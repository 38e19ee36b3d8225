/*
 * Tutorial variant of the assessment builder. It swaps in the tutorial task, task view, stimulus
 * view and response view, loads the "tutorial" dataset and drives a tros object with five tutorial
 * keys. Its BaseBuilder override only defers to the assessment setup, so the data source, first
 * stimulus set and item configurator are wired in the same way.
 */
using CoreTP;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTutorialTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            // The tutorial keys are passed in the order listed.
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[]
                {
                    "stroop-squared-01",
                    "stroop-squared-02",
                    "stroop-squared-03",
                    "stroop-squared-04",
                    "stroop-squared-05",
                    }
            };
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
