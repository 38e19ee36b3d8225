using CoreSequence;

namespace SOM.SMET
{
    /// <summary>
    /// The SMET tutorial: the trials run the named sequences a tutorial script asks for.
    /// </summary>
    public class SMETTutorialTaskBuilder : SMETTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new SMETTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.SMETTaskStageInfo>());
        }
    }
}
