using CoreTP;
using NewMuri;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// The practice setup on the "remedial" dataset (the practice trials again), introduced by the
    /// "remedial" page; the task runner runs it only after a failed practice.
    /// </summary>
    public class DmccSternbergRemedialTaskBuilder : DmccSternbergPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccSternbergRemedialTask();
        }

        protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }
}
