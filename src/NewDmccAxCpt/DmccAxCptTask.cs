using CoreSequence;
using CoreTP;
using EFMat;
using NewMuri.Core;
using TaskPattern;
using DmccAxCpt;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Runs the AX-CPT trials in dataset order: waits the trial's inter-trial interval, then its
    /// sequence controller shows cue, delay, border and probe and takes the cue and the probe answer.
    /// Each answer is scored separately (EvaluateCue, EvaluateProbe); a missing answer counts as 0.
    /// The trial's isCorrect and timedOut are the probe's. Each trial is written to the
    /// "NewDmccAxCpt" general log and the counts to the battery log when the task ends.
    /// </summary>
    public class DmccAxCptTask : CoreTask
    {
        private CoreTimer _itiTimer;
        private DmccAxCptItemConfigurator _itemConfigurator => ItemConfigurator as DmccAxCptItemConfigurator;
        private DmccAxCptTaskConfig _taskConfig => Config as DmccAxCptTaskConfig;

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
            await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDuration);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = SequenceOutput(trialOutput) as DmccAxCptTrialSequenceOutput;
            var stimView = trial.StimulusView() as DmccAxCptStimulusView;
            SequenceResponse<int> cue = output.CueResponse;
            SequenceResponse<int> probe = output.ProbeResponse;
            int cueResponse = cue.TimedOut ? 0 : cue.Value;
            int probeResponse = probe.TimedOut ? 0 : probe.Value;
            DmccAxCptTrialEvaluator evaluator = _taskConfig.dataset.Evaluator;

            return new DmccAxCptTaskTrialResult
            {
                presentationTime = EFMatNonITIPresentationTime,
                presentCueTime = stimView.presentCue,
                presentBorderTime = stimView.presentBorder,
                presentProbeTime = stimView.presentProbe,
                cueResponse = cueResponse,
                cueIsCorrect = evaluator.EvaluateCue(_itemConfigurator.TrialConfig, cueResponse),
                cueTimedOut = cue.TimedOut,
                cueResponseStartTime = cue.StartTime,
                cueResponseTime = cue.ResponseTime,
                response = probeResponse,
                isCorrect = evaluator.EvaluateProbe(_itemConfigurator.TrialConfig, probeResponse),
                timedOut = probe.TimedOut,
                responseStartTime = probe.StartTime,
                responseTime = probe.ResponseTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as DmccAxCptTaskTrialResult;
            return new DmccAxCptFeedbackProperties
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as DmccAxCptTimingConfig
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

            currentTrial.Configure(_itemConfigurator.TaskTrialConfig);
            currentTrial.StimulusView()?.SetConfig(new DmccAxCptStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig
            });
            currentTrial.ResponseView()?.SetConfig(new DmccAxCptResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                keyboardInputConfig = _taskConfig.KeyboardConfig,
                enabledButtonAlpha = _taskConfig.enabledResponseButtonOpacity,
                disabledButtonAlpha = _taskConfig.disabledResponseButtonOpacity
            });
            return currentTrial;
        }

        /// <summary>
        /// Log names and start times are always set; the stage info and script context only when
        /// the config carries a PartLoggingMeta.
        /// </summary>
        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("NewDmccAxCpt", "NewDmccAxCpt", _taskConfig?.LoggingMeta);
        }

        /// <summary>
        /// The trial logger reads the current trial from the item configurator, so it is handed
        /// over before each result.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((DmccAxCptTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((DmccAxCptAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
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
