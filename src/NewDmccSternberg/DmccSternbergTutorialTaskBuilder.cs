/*
 * Builder for the tutorial run. It swaps in the tutorial task, stimulus view, response view and
 * tutorial tros. The tros is configured with four sternberg tutorial keys in array order. It uses
 * the data source's tutorial dataset, which CreateZeroTrials leaves empty and which gets no
 * timing. BaseBuilder only defers to the assessment builder.
 */
using UnityEngine;
using NewMuri;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergTutorialTaskBuilder : DmccSternbergAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new MuriTutorialsTrosConfig();
            // The keys are stored in this array order.
            config.tutorialKeys = new[]{"sternberg-01", "sternberg-02", "sternberg-03", "sternberg-04"};
            return config;
        }

        protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
        {
            // The tutorial dataset holds no trials.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
