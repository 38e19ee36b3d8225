/*
 * Builds the Back2 remedial task by reusing the whole practice build. Its trial count therefore
 * comes from the "remedial" dataset, which the data source fills from the same fixedPracticeTrials
 * string as practice. Only the task object and the Tros key "remedial" differ.
 */
using UnityEngine;
using JalvotiaTutorialTros = NewMuri.MuriTutorialTros;
using JalvotiaTutorialsTrosConfig = NewMuri.MuriTutorialsTrosConfig;
using TaskPattern;
using NewMuri.Core;
using NewBack2;

namespace Back2
{
    public class Back2RemedialTaskBuilder: Back2PracticeTaskBuilder
    {
		protected override GeneralTask UseTask()
		{
			return new Back2RemedialTask();
		}
   
        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] {"remedial"}
            };
        }
    }
}
