using CoreTP;
using NewMuri;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// Runs every trial of the "practice" dataset once, introduced by the "practice" page; its task
    /// reports whether the practice was failed.
    /// </summary>
    public class DmccSternbergPracticeTaskBuilder : DmccSternbergAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // The dataset was placed in the config by the base.
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Trials.Count));
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccSternbergPracticeTask();
        }

        protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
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
