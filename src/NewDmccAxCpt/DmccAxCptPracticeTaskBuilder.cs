/*
 * Runs the "practice" dataset exactly once through, with a simple-sequence algorithm config sized
 * to its trial count and a default task view config without progress. It builds a practice task
 * and uses the tutorial tros keyed "practice". Remedial builders inherit this BaseBuilder.
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using NewMuri;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt practice task builder class.
    /// </summary>
    public class DmccAxCptPracticeTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            // The count comes from the dataset stored by base.BaseBuilder. For example,
            // fixedPracticeTrials "1,4" gives 2 trials, so the sequence config is for 2.
            var numTrials = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numTrials));
            builder.SetTaskViewConfig(UseTaskViewConfig());
            
            return builder;
        }
        
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPracticeTask();
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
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
