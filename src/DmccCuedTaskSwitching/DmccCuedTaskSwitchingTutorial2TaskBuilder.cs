/*
 * Builder for a tutorial run. It keeps the assessment builder's setup but swaps in the tutorial
 * task, the tutorial stimulus and response views, and tutorial tros configured with the single key
 * "cued_proactive-01". The dataset comes from the inherited UseDataset.
 */
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using CoreTP;
using NewMuri;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorial2TaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
    {
        /// <summary>
        /// Only calls the base builder, so construction matches the assessment builder.
        /// </summary>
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
            config.tutorialKeys = new string[] { "cued_proactive-01"};
            return config;
        }
    }
}
