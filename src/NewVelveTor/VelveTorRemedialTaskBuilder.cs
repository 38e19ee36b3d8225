/*
 * Reuses the practice builder's setup, including the algorithm config sized by trial count, but
 * loads the "remedial" dataset, runs a VelveTorRemedialTask and uses the "remedial" tutorial key.
 */
using CoreTP;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorRemedialTaskBuilder : VelveTorPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new VelveTorRemedialTask();
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[]
                {
                    "remedial"
                }
            };
        }
    }
}
