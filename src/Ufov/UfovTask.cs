/*
 * Drives a UFOV round trial by trial. NextTrial advances the item configurator and pushes the new
 * item config into both views. After the responder finishes, EvaluateTrial scores the answer, adds
 * Epoch times from the stimulus view and the response, and feeds correctness back to the dataset.
 * The next NextTrial then reads the dataset's updated state. The trial logger shares the same item
 * configurator, so it logs the item that was just scored.
 */
using NewMuri.Core;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// A UFOV round. Each trial takes the next item of the round's dataset (the round ends when
    /// there is none), shows it, and scores the two answers; the outcome moves the dataset's
    /// difficulty algorithm. Trials go to the "UFOV_Trial" log, the round's summary to the battery
    /// log as "UFOV".
    /// </summary>
    public class UfovTask : CoreTask
    {
        protected UfovTaskConfig _taskConfig => Config as UfovTaskConfig;
        protected UfovItemConfigurator _itemConfigurator => ItemConfigurator as UfovItemConfigurator;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // This must run before ItemConfig is read, because it is the step that advances to the
            // next dataset item.
            _itemConfigurator.UpdateConfiguration();
            UfovItemConfig itemConfig = _itemConfigurator.ItemConfig;
            if (itemConfig == null)
            {
                // Returning null ends the round.
                return null;
            }

            (currentTrial.StimulusView() as GeneralTaskView)?.SetConfig(itemConfig);
            (currentTrial.ResponseView() as GeneralTaskView)?.SetConfig(itemConfig);
            // The same trial object is reused for every trial; only the views' config changes.
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var response = ResponseOutput(trialOutput) as UfovResponseOutput;
            // A missing or non-UFOV response, or a spoke index below 0, counts as no answer.
            bool timedOut = response == null || response.spokeIndex < 0;
            UfovDataset dataset = _itemConfigurator.Config.dataset;

            // ItemConfig is still the item that was shown, because NextTrial has not yet advanced
            // it.
            UfovTaskTrialResult result = dataset.Evaluator.Evaluate(_itemConfigurator.ItemConfig.item, response, timedOut);
            result.presentationTime = (trial.StimulusView() as ITaskStimulusTimesSource)?.GetPresentationTime() ?? -1;
            result.responseTime = timedOut ? -1 : response.responseTime;
            // For example, a stimulus shown at 1000 ms and answered at 1650 ms gives 650 ms. A
            // timeout leaves all three times at -1 except the presentation time.
            result.reactionTime = timedOut ? -1 : result.responseTime - result.presentationTime;

            // Only correctness reaches the difficulty algorithm, not the reaction time.
            dataset.SubmitTrialResult(result.isCorrect);
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (UfovTaskTrialResult)trialResult;
            var timing = _taskConfig.TimingConfig as UfovTimingConfig;
            return new UfovFeedbackProperties
            {
                isCorrect = result.isCorrect,
                timedOut = result.timedOut,
                duration = timing == null ? 1f : result.timedOut ? timing.timedoutFeedbackTime : timing.feedbackTime
            };
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("UFOV_Trial", "UFOV", _taskConfig.LoggingMeta);
            ((UfovTrialLogger)TrialLogger).SetItemConfigurator(_itemConfigurator);
        }

        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
