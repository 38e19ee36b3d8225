/*
 * Builder for the remedial run. It reuses the practice builder's setup but swaps in the remedial
 * task, the "remedial" dataset, which selects the same trials as practice, and tutorial tros
 * configured with the single "remedial" tutorial key.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using CoreTP;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingRemedialTaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new DmccCuedTaskSwitchingRemedialTask();
        }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] { "remedial"};
            return config;
        }
    }
}
