/*
 * Variant of the assessment builder with no tros object and a generic tutorial sequence
 * controller, whose context id is looked up for NewVelveTorTaskStageInfo. It still loads the
 * "default" dataset and keeps the inherited tros config.
 */
using CoreSequence;
using NewMuri;
using Stimuli;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorNewTutorialTaskBuilder : VelveTorAssessmentTaskBuilder
    {
        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new CoreSequence.SimpleStimResponseTutorialTrialSequenceController<int>(GlobalServiceProvider.GetContextId<NewVelveTorTaskStageInfo>());
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}
