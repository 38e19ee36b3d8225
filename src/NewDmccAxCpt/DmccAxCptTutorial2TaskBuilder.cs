/*
 * Tutorial variant of the assessment builder that uses the generic tutorial task, stimulus view
 * and response view. It uses a tutorial tros with the single key "ax-cpt-reactive-01" and the
 * "old_tutorial" dataset, which has no trials and gets no timing.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt tutorial2 task builder class.
    /// </summary>
    public class DmccAxCptTutorial2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Adds nothing and only defers to the assessment BaseBuilder.
            return base.BaseBuilder();
        }
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new [] {"ax-cpt-reactive-01"}
            };
        }
        
        /// <summary>
        /// Because the dataset is empty, the item configurator config from BaseBuilder carries no
        /// trials for this task.
        /// </summary>
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("old_tutorial");
        }
    }
}
