/*
 * Sets up the practice task: it reuses the assessment setup with the "practice" dataset, a
 * practice task type and the "skip" tutorial key. It then adds a sequence-algorithm config sized
 * to the practice trials and a task view config.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
	public class LanneVoPracticeTaskBuilder : LanneVoAssessmentTaskBuilder
	{
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base .BaseBuilder();
            // Runs after base.BaseBuilder has stored the dataset, so the count is that of the
            // dataset this builder's UseDataset picks. For example, 6 practice trials give a
            // config for 6 trials.
            var numTrials = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numTrials));
            // Uses the default view config, with progress turned off.
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new LanneVoPracticeTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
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
                tutorialKeys = new string[] { "skip" }
            };
        }
    }
}
