using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Runs the Stroop trials the dataset hands out: waits the trial's inter-trial interval, shows
    /// the colour word in its ink colour and takes a colour button until the timeout. An answer is
    /// correct when the chosen button's colour is the trial's correct colour; a timeout is
    /// incorrect. Each trial is written to the "NewDmccStroop" general log and the counts to the
    /// battery log when the task ends.
    /// </summary>
    public class DmccStroopTask : CoreTask
    {
        private CoreTimer _itiTimer;
        private DmccStroopItemConfigurator _itemConfigurator => ItemConfigurator as DmccStroopItemConfigurator;
        private DmccStroopTaskConfig _taskConfig => Config as DmccStroopTaskConfig;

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
            var responderOutput = ResponderOutput(trialOutput) as DmccStroopResponderOutput;
            var responseView = trial.ResponseView() as DmccStroopResponseView;
            bool timedOut = responderOutput.timedOut;
            int response = timedOut ? -1 : ResponseOutput(trialOutput).SelectedInt;

            return new DmccStroopTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                responseStartTime = responderOutput.responseStartTime,
                responseTime = responderOutput.responseTime,
                response = response,
                responseColor = responseView.GetResponseColorString(response),
                isCorrect = !timedOut && _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, responseView, response),
                timedOut = timedOut
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as DmccStroopTaskTrialResult;
            return new DmccStroopFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut
            };
        }

        /// <summary>
        /// Returns null, ending the task, once the dataset has no more trials.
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

            currentTrial.StimulusView()?.SetConfig(new DmccStroopStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as DmccStroopTimingConfig
            });
            currentTrial.ResponseView()?.SetConfig(new DmccStroopResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as DmccStroopTimingConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig
            });
            return currentTrial;
        }

        /// <summary>
        /// Log names and start times are always set; the stage info and script context only when
        /// the config carries a PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("NewDmccStroop", "NewDmccStroop", _taskConfig?.LoggingMeta);
        }

        /// <summary>
        /// The trial logger reads the current trial from the item configurator, so it is handed
        /// over before each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((DmccStroopTrialLogger)TrialLogger).SetItemConfigurator(_itemConfigurator);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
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
