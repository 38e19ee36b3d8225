/*
 * NextTrial gives the item configurator the sequence index and the last trial's output and result.
 * It returns null when the configurator has no trial; otherwise it configures the trial and its
 * stimulus and response views. PretrialDone stamps the presentation time, which EvaluateTrial
 * copies into each numbered result, and the feedback properties are derived from that result.
 * SetupLoggers gives both loggers one start time, the trial logger is handed the configurator
 * again before every result, and finalizing is skipped when no trial ran.
 */
using BGC.Utility;
using NewMuri.Core;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Runs one phase of letter–number sequencing: each trial shows the sequence the dataset picks
    /// for the difficulty (its length), then takes the typed answer, right when it is the target's
    /// digits sorted then its letters sorted; a timed-out trial is never right. Each trial is
    /// logged to "LetterNumberSequencingTrial" and summed up in "LetterNumberSequencing".
    /// </summary>
    public class CoreSpanTask : GeneralTask
    {
        protected CoreSpanItemConfigurator _itemConfigurator => ItemConfigurator as CoreSpanItemConfigurator;
        protected CoreSpanTaskConfig _taskConfig => Config as CoreSpanTaskConfig;

        /// <summary>
        /// Epoch time stamped when the pretrial ends; EvaluateTrial copies the latest value into
        /// each result.
        /// </summary>
        private double _presentationTime;
        /// <summary>
        /// Pre-incremented in EvaluateTrial, so the results are numbered 1, 2, 3 and so on.
        /// </summary>
        private int _trialNum;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The configurator picks the next items from the sequence index and the previous
            // trial's output and result; the cast requires an InfiniteSequenceAlgorithmValue.
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            // Null is returned once the configurator has no trial left, before any trial or view
            // is configured.
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }
            var timing = _taskConfig.TimingConfig as CoreSpanTimingConfig;
            currentTrial.Configure(new CoreSpanTaskTrialConfig { timingConfig = timing });
            currentTrial.StimulusView()?.SetConfig(new CoreSpanStimulusViewConfig { items = _itemConfigurator.StimConfigs });
            // The target is read from the dataset's evaluator only after UpdateConfiguration has
            // run.
            currentTrial.ResponseView()?.SetConfig(new CoreSpanResponseViewConfig
            {
                targetSequence = _taskConfig.dataset.Evaluator.GetTargetSequence(),
                timingConfig = timing
            });
            return currentTrial;
        }

        protected override void PretrialDone(ITaskTrial trial)
        {
            _presentationTime = Epoch.Time;
            base.PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (CoreSpanTrialSequenceOutput)SequenceOutput(trialOutput);
            // A timeout discards any typed text and a null answer becomes "", so the result and
            // the letter and number checks always get a string.
            string response = output.timedOut ? "" : output.response ?? "";
            // Because && short-circuits, Evaluate is skipped when the trial timed out.
            return new CoreSpanTaskTrialResult
            {
                trialNum = ++_trialNum,
                sequence = output.targetSequence,
                response = response,
                isCorrect = !output.timedOut && _taskConfig.dataset.Evaluator.Evaluate(response),
                timedOut = output.timedOut,
                presentationTime = _presentationTime,
                responseStartTime = output.responseStartTime,
                responseSubmitTime = output.responseSubmitTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (CoreSpanTaskTrialResult)trialResult;
            CoreSpanTrialEvaluator evaluator = _taskConfig.dataset.Evaluator;
            // Letters and numbers are judged separately on the stored response, so feedback can
            // mark one part right and the other wrong.
            return new CoreSpanFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as CoreSpanTimingConfig,
                isCorrect = result.isCorrect,
                isLettersCorrect = evaluator.EvaluateLetters(result.response),
                isNumbersCorrect = evaluator.EvaluateNumbers(result.response),
                isTimeout = result.timedOut
            };
        }

        protected override void SetupLoggers()
        {
            var trialLogger = (CoreSpanTrialLogger)TrialLogger;
            var summaryLogger = (CoreSpanSummaryLogger)TaskSummaryLogger;
            // One chained assignment gives both loggers the same start time.
            trialLogger.StartTime = summaryLogger.StartTime = Epoch.Time;
            summaryLogger.SetTaskConfig(_taskConfig);
            ((CoreSpanAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            // Stage info and script context are attached only when the logging meta is a
            // PartLoggingMeta.
            if (_taskConfig.LoggingMeta is PartLoggingMeta meta)
            {
                trialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
                summaryLogger.serializedScriptContext = meta.serializedScriptingContext;
            }
        }

        /// <summary>
        /// The trial logger gets the current configurator and config before each trial's result and
        /// output are added.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((CoreSpanTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// A phase that ran no trial opened no log and has nothing to sum up.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            if (TrialResult == null)
            {
                return;
            }
            ((CoreSpanTrialLogger)TrialLogger).EndTrialLogger();
            // The summary gets the accumulator's output only after the trial logger has been
            // ended.
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
