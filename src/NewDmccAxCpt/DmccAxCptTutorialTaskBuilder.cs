/*
 * Tutorial variant of the assessment builder that uses the generic tutorial task, stimulus view
 * and response view. It keeps the inherited "default" dataset and gives the tutorial tros six keys
 * in the order listed.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt tutorial task builder class.
    /// </summary>
    public class DmccAxCptTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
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
            // The keys are given as an ordered array; the tros receives them in exactly this
            // order.
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new [] {
                    "ax-cpt-baseline-proactive-01",
                    "ax-cpt-baseline-proactive-02",
                    "ax-cpt-baseline-proactive-03",
                    "ax-cpt-baseline-proactive-04",
                    "ax-cpt-baseline-proactive-05",
                    "ax-cpt-baseline-proactive-06"
                }
            };
        }
    }
}
