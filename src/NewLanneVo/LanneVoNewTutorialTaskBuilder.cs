/*
 * Sets up the new tutorial flow: no tutorial routine, a tutorial trial sequence controller, and
 * the default dataset.
 */
using CoreSequence;


namespace NewLanneVo
{
    public class LanneVoNewTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            // Gets the context id for the stage info type and builds the int-response tutorial
            // sequence controller from it.
            var contextId = GlobalServiceProvider.GetContextId<Stimuli.NewLanneVoTaskStageInfo>();
            return new SimpleStimResponseTutorialTrialSequenceController<int>(contextId);
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
