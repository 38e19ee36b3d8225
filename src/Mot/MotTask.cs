using CoreSequence;
using EFMat;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// A MOT phase: each trial takes the next trial of the phase's dataset (the phase ends when
    /// there is none), cues its targets, lets the dots move, probes one dot and scores the answer
    /// (target or not). Any wrong or missing answer fails the practice. Trials go to the
    /// "Mot_Trial" log, the summary to the battery log as "Mot".
    /// </summary>
    public class MotTask : EFMatPhaseTask
    {
        public MotDataset dataset;

        private MotTrialConfig _trial;

        protected MotTaskConfig _taskConfig => Config as MotTaskConfig;

        protected override int ErrorsForRemedial => 1;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _trial = dataset.NextTrial();
            if (_trial == null)
            {
                return null;
            }

            currentTrial.Configure(_trial);
            ((GeneralTaskView)currentTrial.ResponseView()).SetConfig(_trial);
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            SequenceResponse<bool> response = ((SimpleResponseTrialSequenceOutput<bool>)SequenceOutput(trialOutput)).Response;
            var view = (MotView)trial.ResponseView();
            var result = new MotTaskTrialResult
            {
                trial = _trial,
                answeredTarget = !response.TimedOut && response.Value,
                probePosition = view.ProbePosition,
                presentationTime = view.GetPresentationTime(),
                responseTime = response.TimedOut ? -1 : response.ResponseTime,
                timedOut = response.TimedOut,
                isCorrect = !response.TimedOut && response.Value == _trial.probeIsTarget
            };
            result.reactionTime = result.timedOut ? -1 : result.responseTime - result.presentationTime;
            dataset.TrialDone(result.isCorrect);
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return (MotTaskTrialResult)trialResult;
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("Mot_Trial", "Mot", _taskConfig.LoggingMeta);
            ((EFMatOutcomeSummaryLogger)TaskSummaryLogger).phase = PhaseName;
        }
    }
}
