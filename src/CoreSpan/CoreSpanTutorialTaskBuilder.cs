/*
 * Uses the assessment setup with the "tutorial" dataset. The trial sequence controller is replaced
 * by a tutorial one bound to the CoreSpanTaskStageInfo context id from GlobalServiceProvider.
 */
using CoreSequence;
using EFMat;
using Stimuli;
using TaskPattern;


namespace CoreSpan
{
    public class CoreSpanTutorialTaskBuilder : CoreSpanAssessmentTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new CoreSpanTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<CoreSpanTaskStageInfo>());
        }
        protected override CoreSpanDataset UseDataset(CoreSpanDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
