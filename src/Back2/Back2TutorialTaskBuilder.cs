/*
 * Builds the Back2 tutorial task: the assessment build with tutorial task, stimulus view and
 * response view objects swapped in. It uses the empty "tutorial" dataset and a Tros configured
 * with nine tutorial keys.
 */
using UnityEngine;

using JalvotiaTutorialTros = NewMuri.MuriTutorialTros;

using JalvotiaTutorialsTrosConfig = NewMuri.MuriTutorialsTrosConfig;

using JalvotiaTutorialTask = NewMuri.MuriTutorialTask;

using JalvotiaTutorialStimulusView = NewMuri.MuriTutorialStimulusView;

using JalvotiaTutorialResponseView = NewMuri.MuriTutorialResponseView;
using TaskPattern;
using NewMuri.Core;
using NewBack2;
namespace Back2
{
    public class Back2TutorialTaskBuilder: Back2AssessmentTaskBuilder
    {
        /// <summary>
        /// Calls the assessment build unchanged.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

		protected override GeneralTask UseTask()
		{
			return new JalvotiaTutorialTask();
		}

        protected override GeneralTaskView UseStimulusView()
        {
            return new JalvotiaTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new JalvotiaTutorialResponseView();
        }
   
        /// <summary>
        /// The tutorial dataset has zero trials and no evaluator, since CreateDataSets never calls
        /// CreateEvaluator on it.
        /// </summary>
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            // Keys run in order from "back2-01" to "back2-09".
            return new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] {"back2-01","back2-02","back2-03","back2-04",
                "back2-05","back2-06", "back2-07", "back2-08", "back2-09"}
            };
        }
    }
}
