using CoreTP;
using NewMuri;
using NewMuri.Core;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Runs every trial of the "practice" dataset once, introduced by the "practice" page; its task
    /// reports whether the practice was failed. The old remedial builder and the later practice and
    /// remedial builders derive from it and change the task, dataset and pages.
    /// </summary>
    public class DmccCuedTaskSwitchingPracticeTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Trials.Count));
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask() { return new DmccCuedTaskSwitchingPracticeTask(); }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig { tutorialKeys = new[] { "practice" } };
        }
    }
}
