/*
 * Assessment builder variant that runs the "default" dataset as a task-only task, returning null
 * for both the tros and its config. The tasks provider uses it for both the task-only path and the
 * assessment step.
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt task only task builder class.
    /// </summary>
    public class DmccAxCptTaskOnlyTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTaskOnlyTask();
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
}
