/*
 * Inherits the practice builder's BaseBuilder, so it runs the "remedial2" dataset once through by
 * its trial count. It uses a remedial2 task and the tutorial tros keyed "remedial". Its items come
 * from the same index string as "practice2".
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using NewMuri;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt remedial2 task builder class.
    /// </summary>
    public class DmccAxCptRemedial2TaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedial2Task();
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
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
