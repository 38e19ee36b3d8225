/*
 * Swaps the assessment builder's task, task view, stimulus and response views and instruction
 * config for tutorial ones, and keeps everything else it inherits. Its trials come from the data
 * source's "tutorial" dataset, and the five keys name the tutorial screens.
 */
using CoreTP;
using NewMuri;
using NewVelveTor;
using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// The five Stroop-squared tutorial screens over the "tutorial" dataset, on the tutorial task
    /// and views.
    /// </summary>
    public class VelveTorTutorialTaskBuilder : VelveTorAssessmentTaskBuilder
    {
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

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "stroop-squared-01", "stroop-squared-02", "stroop-squared-03", "stroop-squared-04", "stroop-squared-05" }
            };
        }

        /// <summary>
        /// The key is fixed here, so the tutorial phase reads the "tutorial" dataset whatever
        /// dataset the task config names.
        /// </summary>
        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
