using CoreTP;
using NewMuri.Core;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// Runs the old Sternberg trials in dataset order on the old folder's item configurator,
    /// response view, loggers and accumulator: waits the trial's inter-trial interval, shows the two
    /// word lists, the delay and the probe (on the twin's stimulus view, the old folder having
    /// none), then takes a NO (0) or YES (1) answer until the timeout. An answer is correct when it
    /// equals the trial's correct index; a timeout is incorrect. Each trial is written to the
    /// "DmccSternberg" general log and the counts to the battery log when the task ends.
    /// </summary>
    public class DmccSternbergTask : CoreTask
    {
        private CoreTimer _itiTimer;
        private DmccSternbergItemConfigurator _itemConfigurator => ItemConfigurator as DmccSternbergItemConfigurator;
        private DmccSternbergTaskConfig _taskConfig => Config as DmccSternbergTaskConfig;

        protected override void DoPretrial(ITaskTrial trial)
        {
            WaitForITI(trial);
        }

        /// <summary>
        /// The trial starts (PretrialDone) once the inter-trial interval has passed.
        /// </summary>
        private async void WaitForITI(ITaskTrial trial)
        {
            if (_itiTimer == null)
            {
                _itiTimer = new CoreTimer();
            }

            await _itiTimer.StartDelay(_itemConfigurator.Trial.iti);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput responseOutput = ResponseOutput(trialOutput);
            var responderOutput = ResponderOutput(trialOutput) as DmccSternbergResponderOutput;
            bool timedOut = responderOutput.timedOut;
            int response = timedOut ? -1 : responseOutput.SelectedInt;

            return new DmccSternbergTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = response,
                isCorrect = !timedOut && _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, response),
                timedOut = timedOut
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as DmccSternbergTaskTrialResult;
            return new DmccSternbergFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig
            };
        }

        /// <summary>
        /// Returns null, ending the task, once the dataset has no trial at the sequence index.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });

            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }

            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            return currentTrial;
        }

        /// <summary>
        /// The twin's stimulus view reads the twin's item config, so the trial's words, probe and
        /// durations are handed over in one.
        /// </summary>
        protected virtual DmccSternbergStimulusViewConfig NextStimulusViewConfig()
        {
            DmccSternbergItemConfig stim = _itemConfigurator.StimConfig;
            return new DmccSternbergStimulusViewConfig
            {
                itemConfig = new NewDmccSternberg.DmccSternbergItemConfig
                {
                    list1 = stim.list1,
                    list2 = stim.list2,
                    probe = stim.probe,
                    timingConfig = stim.timingConfig
                },
                timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig
            };
        }

        /// <summary>
        /// The view reads the button opacities from the task config.
        /// </summary>
        protected virtual DmccSternbergResponseViewConfig NextResponseViewConfig()
        {
            return new DmccSternbergResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig,
                taskConfig = _taskConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig
            };
        }

        /// <summary>
        /// Log names and start times are always set; the stage info and script context only when
        /// the config carries a PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("DmccSternberg", "DmccSternberg", _taskConfig?.LoggingMeta);
        }

        /// <summary>
        /// The trial logger reads the current trial from the item configurator, so it is handed
        /// over before each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((DmccSternbergTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((DmccSternbergAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
            TaskAccumulator.AddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// A task that ran no trial opened no log and has nothing to sum up, so it writes nothing.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
