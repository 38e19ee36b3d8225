/*
 * Sets up the remedial task: practice setup with the "remedial" dataset, the remedial task type
 * and the "remedial" tutorial key. Because it inherits the practice BaseBuilder, the algorithm
 * config is sized to the remedial trial count.
 */
using TaskPattern;
using CoreTP;
using NewMuri;

namespace NewLanneVo
{
	public class LanneVoRemedialTaskBuilder : LanneVoPracticeTaskBuilder
	{
        #region Task and dataset
        protected override GeneralTask UseTask()
        {
            return new LanneVoRemedialTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
        #endregion


        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }
}
