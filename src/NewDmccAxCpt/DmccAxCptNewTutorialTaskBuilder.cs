/*
 * Variant of the assessment builder that uses the "default" dataset with no tros. It uses a
 * tutorial trial sequence controller built with the context id that GlobalServiceProvider holds
 * for NewDmccAxCptTaskStageInfo.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using Stimuli;
using UnityEngine;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt new tutorial task builder class.
    /// </summary>
    public class DmccAxCptNewTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }
        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            // The context id is looked up each time a controller is created, so it must be
            // registered before the task is built.
            return new DmccAxCptTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<NewDmccAxCptTaskStageInfo>());
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
