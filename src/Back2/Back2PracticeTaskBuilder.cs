/*
 * Builds the Back2 practice task from the "practice" dataset. It reuses the assessment build, then
 * runs a simple sequence over as many trials as that dataset holds. It also supplies a practice
 * task, a task view config with the progress flag off and a Tros keyed "practice".
 */
using UnityEngine;
using JalvotiaTutorialTros = NewMuri.MuriTutorialTros;
using JalvotiaTutorialsTrosConfig = NewMuri.MuriTutorialsTrosConfig;
using TaskPattern;
using NewMuri.Core;
using NewBack2;

namespace Back2
{
    public class Back2PracticeTaskBuilder: Back2AssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder b = base.BaseBuilder();
            // UseDataset is overridden here, so base.BaseBuilder has already stored the practice
            // dataset; fixedPracticeTrials "0,1,2" gives 3 trials.
            int trials = _taskConfig.dataset.Trials.Count;
            b.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trials));
            b.SetTaskViewConfig(UseTaskViewConfig());
            return b;
        }
		protected override GeneralTask UseTask()
		{
			return new Back2PracticeTask();
		}

   
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] {"practice"}
            };
        }
    }


}
