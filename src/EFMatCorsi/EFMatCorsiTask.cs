/*
 * Drives a phase trial by trial. NextTrial pulls the next item through the configurator and
 * configures the trial and both views, and DoPretrial waits the inter-trial delay first.
 * EvaluateTrial scores the taps and reports the outcome to the dataset so its algorithm can choose
 * the next length. The feedback properties carry the result to the response view. The configurator
 * is shared with the trial logger, which reads its trial index.
 */
using System.Collections.Generic;
using BGC.Utility;
using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi phase: after the inter-trial delay each trial shows the next sequence of the phase's
    /// dataset (the phase ends when there is none) and scores the taps against it; the outcome moves
    /// the dataset's length algorithm. Trials go to the "EFMatCorsi_Trial" log, the phase's summary
    /// to the battery log as "EFMatCorsi".
    /// </summary>
    public class EFMatCorsiTask : CoreTask
    {
        protected EFMatCorsiTaskConfig _taskConfig => Config as EFMatCorsiTaskConfig;
        protected EFMatCorsiItemConfigurator _itemConfigurator => ItemConfigurator as EFMatCorsiItemConfigurator;
        protected EFMatCorsiTimingConfig _timing => _taskConfig.TimingConfig as EFMatCorsiTimingConfig;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // Advances the configurator; EvaluateTrial later scores its Item, so this must run
            // exactly once per trial.
            _itemConfigurator.UpdateConfiguration();
            EFMatCorsiDatasetItem item = _itemConfigurator.Item;
            if (item == null)
            {
                // A null item ends the phase, when a fixed list runs out or the length algorithm
                // is done.
                return null;
            }

            currentTrial.Configure(new EFMatCorsiTrialConfig { timingConfig = _timing, item = item });
            // Feedback shows only in practice and remedial phases, since remedial derives from the
            // practice task that implements IPracticeTask.
            var viewConfig = new EFMatCorsiTrialViewConfig { item = item, canSelectDuplicate = _taskConfig.canSelectDuplicate, showFeedback = this is IPracticeTask };
            (currentTrial.StimulusView() as GeneralTaskView)?.SetConfig(viewConfig);
            (currentTrial.ResponseView() as GeneralTaskView)?.SetConfig(viewConfig);
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Without a Corsi timing config, the pause is zero seconds.
            CoroutineUtility.RunFunctionAfterTime(_timing?.itiDelay ?? 0f, () => base.DoPretrial(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var response = (SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<List<int>>)?.Response;
            // A missing response, a timed-out one or one with a null value is all scored as no
            // answer.
            bool timedOut = response == null || response.TimedOut || response.Value == null;

            EFMatCorsiTaskTrialResult result = EFMatCorsiTrialEvaluator.Evaluate(_itemConfigurator.Item.sequence, response?.Value, timedOut);
            result.presentationTime = (trial.StimulusView() as ITaskStimulusTimesSource)?.GetPresentationTime() ?? -1;
            result.responseStartTime = (trial.ResponseView() as EFMatCorsiResponseView)?.ResponseStartTime ?? -1;
            result.responseTime = timedOut ? -1 : response.ResponseTime;
            // Measured from when "resp" opened the blocks, e.g. a response at 12500 with the start
            // at 11200 gives 1300.
            result.reactionTime = timedOut ? -1 : result.responseTime - result.responseStartTime;

            // Reports correctness to the dataset before the next trial is generated, so an
            // adaptive length can move.
            _itemConfigurator.Dataset.SubmitTrialResult(result.isCorrect);
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // Feedback lasts one second when no Corsi timing config is set.
            return new EFMatCorsiFeedbackProperties
            {
                isCorrect = ((GeneralTaskTrialResult)trialResult).isCorrect,
                duration = _timing?.feedbackDuration ?? 1f
            };
        }

        protected override void SetupLoggers()
        {
            // The cast below throws unless the trial logger set up here is the Corsi one; it
            // receives the configurator so it can log trial numbers.
            SetupEFMatLoggers("EFMatCorsi_Trial", "EFMatCorsi", _taskConfig.LoggingMeta);
            ((EFMatCorsiTrialLogger)TrialLogger).SetItemConfigurator(_itemConfigurator);
        }

        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
