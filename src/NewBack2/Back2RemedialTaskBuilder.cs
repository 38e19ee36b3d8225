/*
 * Reuses the practice builder, including its algorithm setup based on trial count. It swaps in the
 * remedial task, the remedial dataset and a tutorial tros keyed remedial.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2RemedialTaskBuilder : Back2PracticeTaskBuilder
    {

        protected override GeneralTask UseTask()
        {
            return new Back2RemedialTask();
        }

        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            // The remedial set is built from the same practice index list as the practice set.
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] { "remedial" };

            return config;
        }
    }
}
