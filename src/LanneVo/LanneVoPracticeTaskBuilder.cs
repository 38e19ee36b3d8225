/*
 * Builds the practice task from the "practice" dataset. On top of the assessment build, it sets a
 * simple sequence algorithm sized to that dataset's trial count and a task view config without
 * progress, and uses the tutorial key "practice".
 */
using TaskPattern;
using CoreTP;
using NewMuri.Core;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoPracticeTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // base.BaseBuilder has already stored the practice dataset through the overridden
            // UseDataset. For example, fixed practice trials "0,2" give a count of 2.
            int count = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(count));
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask() { return new LanneVoPracticeTask(); }
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return dataSource.DatasetWithKey("practice"); }
        protected override ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig tutorialConfig = new MuriTutorialsTrosConfig();
            tutorialConfig.tutorialKeys = new string[]{"practice"};
            return tutorialConfig;
        }
    }
}
