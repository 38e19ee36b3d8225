using CoreSequence;

namespace SOM.Listening
{
    /// <summary>
    /// The Listening tutorial: the trials run the named sequences a tutorial script asks for.
    /// </summary>
    public class SOMListeningTutorialTaskBuilder : SOMListeningTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new SOMListeningTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.SOMListeningTaskStageInfo>());
        }
    }
}
