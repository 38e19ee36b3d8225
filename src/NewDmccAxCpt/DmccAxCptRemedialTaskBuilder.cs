/*
 * Inherits the practice builder's BaseBuilder, so it runs the "remedial" dataset once through by
 * its trial count. It uses a remedial task and the tutorial tros keyed "remedial". Its items come
 * from the same index string as "practice".
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using NewMuri;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt remedial task builder class.
    /// </summary>
    public class DmccAxCptRemedialTaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedialTask();
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new [] {"remedial"}
            };
        }
    }
}
