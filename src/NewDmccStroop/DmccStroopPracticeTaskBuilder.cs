/*
 * Builds the practice task on the assessment wiring, swapping in the "practice" dataset,
 * DmccStroopPracticeTask, a "practice" tutorial key and a task view without progress.
 */
namespace NewDmccStroop
{
    using TaskPattern;
    using CoreTP;
    using NewMuri.Core;

    public class DmccStroopPracticeTaskBuilder : DmccStroopAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder b = base.BaseBuilder();
            // Read after base.BaseBuilder has stored the dataset; for example, 6 practice trials
            // give an algorithm config built from n = 6. A null dataset from an unknown key fails
            // here.
            int n = _taskConfig.dataset.Trials.Count;
            b.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(n));
            b.SetTaskViewConfig(UseTaskViewConfig(false));

            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccStroopPracticeTask();
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new NewMuri.MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "practice" }
            };
        }
    }
}
