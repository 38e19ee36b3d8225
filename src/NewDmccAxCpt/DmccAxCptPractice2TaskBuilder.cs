/*
 * Runs the "practice2" dataset exactly once through, with a simple-sequence algorithm config sized
 * to its trial count and a default task view config. It builds a practice2 task and uses the
 * tutorial tros keyed "practice".
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using NewMuri;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt practice2 task builder class.
    /// </summary>
    public class DmccAxCptPractice2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            // The dataset is only known after base.BaseBuilder has stored it. For example,
            // fixedPractice2Trials "0,1,2" gives 3 trials and an algorithm config for 3. A missing
            // key leaves the dataset null, and this line throws.
            var numTrials = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numTrials));
            builder.SetTaskViewConfig(UseTaskViewConfig());
            
            return builder;
        }
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPractice2Task();
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice2");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new [] {"practice"}
            };
        }
    }
}
