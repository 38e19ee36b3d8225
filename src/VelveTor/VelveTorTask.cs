/*
 * Runs VelveTor trials through the core task hooks. NextTrial advances the item configurator to
 * the infinite-sequence index. While an item remains, it pushes new response and stimulus view
 * configs and the keyboard config into the reused trial; returning null ends the run.
 * EvaluateTrial combines responder timing with the selected value into a VelveTorTaskTrialResult,
 * scored by the dataset's evaluator against the configurator's current item. That result feeds the
 * feedback properties, the trial logger and the accumulator. FinalizeLoggers closes the trial log
 * and gives the accumulator's output to the summary logger.
 */
using TaskPattern;
using NewMuri.Core;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTask : CoreTask
    {
        /// <summary>
        /// Recast on every read; null if the base configurator is another type.
        /// </summary>
        private VelveTorItemConfigurator _itemConfigurator {
            get {
                return ItemConfigurator as VelveTorItemConfigurator;
            }
        }

        private VelveTorTaskConfig _taskConfig {
            get {
                return Config as VelveTorTaskConfig;
            }
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            // Timing and the timeout flag come from the responder, while the chosen value comes
            // from the response output.
            VelveTorResponderOutput responderOutput = ResponderOutput(trialOutput) as VelveTorResponderOutput;

            // For example, SelectedInt 2 with timedOut true stores response 0, and isCorrect is
            // judged on 0.
            VelveTorTaskTrialResult results = new VelveTorTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = responderOutput.timedOut ? 0 : responseOutput.SelectedInt,
                isCorrect = IsCorrect(responseOutput.SelectedInt, responderOutput.timedOut),
                timeOut = responderOutput.timedOut
            };

            return results;
        }

        /// <summary>
        /// A timeout is scored as a selection of 0, matching the response value recorded for it.
        /// </summary>
        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            if (timedOut) { selectedValue = 0;}
            // TrialConfig is the item set by the last Update in NextTrial, so this must follow
            // NextTrial for the same trial.
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // The cast relies on EvaluateTrial having produced a VelveTorTaskTrialResult.
            VelveTorTaskTrialResult results = trialResult as VelveTorTaskTrialResult;
            VelveTorFeedbackProperties feedbackProperties = new VelveTorFeedbackProperties
            {
                isCorrect = results.isCorrect,
                isTimeout = results.timeOut,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig
            };
            return feedbackProperties;
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The algorithm value must be an InfiniteSequenceAlgorithmValue; its SequenceIndex
            // picks the item. The previous trial's output and result go along too.
            GeneralTaskItemConfiguratorParams configuratorParams = new GeneralTaskItemConfiguratorParams
            {
                trialIndex = (algorithmValue as InfiniteSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };
            _itemConfigurator.Update(configuratorParams);

            // Null here tells the base task there are no more trials.
            if (!_itemConfigurator.HasItemConfig) { return null; }

            // The null-conditional calls skip a view the trial does not have.
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());

            (currentTrial as VelveTorTaskTrial).keyboardInputConfig = _taskConfig.KeyboardConfig;

            return currentTrial;
        }

        /// <summary>
        /// Virtual so subclasses can change per-trial configs; the response view config below also
        /// carries the keyboard config.
        /// </summary>
        protected virtual VelveTorStimulusViewConfig NextStimulusViewConfig()
        {
            return new VelveTorStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig
            };
        }

        protected virtual VelveTorResponseViewConfig NextResponseViewConfig()
        {
            return new VelveTorResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                keyboardInputConfig  = _taskConfig.KeyboardConfig
            };
        }

        /// <summary>
        /// The logger receives the configurator and config before AddResults so it can read the
        /// current item when it records the result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            (TrialLogger as VelveTorTrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            (TrialLogger as VelveTorTrialLogger).AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// The accumulator likewise gets the task config before the result is added.
        /// </summary>
        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            (TaskAccumulator as VelveTorAccumulator).SetTaskConfig(_taskConfig);
            (TaskAccumulator as VelveTorAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// Ends the trial log first, then hands the accumulator's final output to the summary
        /// logger.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            (TrialLogger as VelveTorTrialLogger).EndTrialLogger();
            (TaskSummaryLogger as VelveTorSummaryLogger).Finalize((TaskAccumulator as VelveTorAccumulator).Output());
        }
    }
}
