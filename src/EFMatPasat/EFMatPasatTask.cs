using BGC.Utility;
using CoreSequence;
using EFMat;
using EFMatFluency;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// A PASAT phase: the first number is heard before the first trial (then the cue time passes);
    /// each trial hears the next number and takes the sum of the last two on the keypad within
    /// the answer time. Practice answers stay highlighted for the practice highlight time; a
    /// practice fails (with remedial in use) after practiceErrorsForRemedial wrong or missing
    /// answers. Trials go to the "EFMatPasat_Trial" log, the summary to the battery log as
    /// "EFMatPasat".
    /// </summary>
    public class EFMatPasatTask : EFMatPhaseTask
    {
        protected EFMatPasatTaskConfig _taskConfig => Config as EFMatPasatTaskConfig;
        protected EFMatPasatItemConfigurator _itemConfigurator => ItemConfigurator as EFMatPasatItemConfigurator;

        protected override int ErrorsForRemedial => _taskConfig.usingRemedial ? _taskConfig.practiceErrorsForRemedial : int.MaxValue;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.UpdateConfiguration();
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }

            currentTrial.Configure(new EFMatFluencyTrialConfig { timingConfig = _taskConfig.TimingConfig });
            ((EFMatPasatStimulusView)currentTrial.StimulusView()).number = _itemConfigurator.Heard;
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            if (GetTrialIndex() > 0)
            {
                base.DoPretrial(trial);
                return;
            }
            ((EFMatPasatStimulusView)trial.StimulusView()).Hear(_itemConfigurator.First);
            CoroutineUtility.RunFunctionAfterTime(_taskConfig.TimingConfig.CueDuration, () => base.DoPretrial(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            SequenceResponse<int> response = ((SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput)).Response;
            var result = new EFMatPasatTaskTrialResult
            {
                previous = _itemConfigurator.Previous,
                heard = _itemConfigurator.Heard,
                correctAnswer = _itemConfigurator.Answer,
                answer = response.TimedOut ? -1 : response.Value,
                presentationTime = ((ITaskStimulusTimesSource)trial.StimulusView()).GetPresentationTime(),
                responseTime = response.TimedOut ? -1 : response.ResponseTime,
                timedOut = response.TimedOut
            };
            result.isCorrect = !result.timedOut && result.answer == result.correctAnswer;
            result.reactionTime = result.timedOut ? -1 : result.responseTime - result.presentationTime;
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (EFMatPasatTaskTrialResult)trialResult;
            return new EFMatFluencyFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig,
                duration = isPractice ? _taskConfig.TimingConfig.PracticeResponseHighlightTime : 0f,
                isCorrect = result.isCorrect,
                selectedSum = result.answer,
                correctSum = result.correctAnswer
            };
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("EFMatPasat_Trial", "EFMatPasat", _taskConfig.LoggingMeta);
            ((EFMatPasatTrialLogger)TrialLogger).itemConfigurator = _itemConfigurator;
            ((EFMatOutcomeSummaryLogger)TaskSummaryLogger).phase = PhaseName;
        }
    }
}
