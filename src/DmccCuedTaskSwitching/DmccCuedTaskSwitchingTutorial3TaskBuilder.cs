/*
 * Builder for another tutorial run. It uses the tutorial task, the tutorial stimulus and response
 * views, and tutorial tros configured with the single key "cued-reactive-01", and keeps the rest
 * of the assessment builder's setup, including its inherited UseDataset.
 */
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using CoreTP;
using NewMuri;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTutorial3TaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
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
            config.tutorialKeys = new string[] { "cued-reactive-01" };
            return config;
        }
    }
}
