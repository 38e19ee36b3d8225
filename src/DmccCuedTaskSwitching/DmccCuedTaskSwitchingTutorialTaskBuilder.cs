/*
 * Builder for the baseline tutorial. Like the other tutorial builders, it swaps in the tutorial
 * task, the tutorial views and tutorial tros. It differs in listing seven baseline tutorial keys
 * and in using the empty "tutorial" dataset.
 */
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using CoreTP;
using NewMuri;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorialTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder() 
        {
            return base.BaseBuilder();
        }


        protected override TaskPattern.GeneralTask UseTask()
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
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
            // The seven keys, numbered 01 through 07, are passed in this order, and the tros is
            // configured with all of them.
            config.tutorialKeys = new string[] { "cued-baseline-01",  "cued-baseline-02", "cued-baseline-03", "cued-baseline-04", "cued-baseline-05", "cued-baseline-06", "cued-baseline-07" };
            return config;
        }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            // This dataset has zero trials, so the item configurator finds no trial for any index.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
