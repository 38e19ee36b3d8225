namespace MuriHub
{
    using Cysharp.Threading.Tasks;
    using NewMuri.Core;
    using TaskPattern;
    using UnityEngine;

    /// <summary>
    /// <c>MuriHubTask</c> subclasses <c>CoreTask</c> to provide
    /// features required to provide the functionality of this
    /// task. A task is composed of a Stimulus view, and a Response
    /// view, along with models that provide configuration, responder
    /// output and task individual task trial results. The
    /// abstract base class <c>CoreTask</c> defines the behavioral model
    /// for the task so that the task controller can run tasks
    /// generically.
    /// </summary>
    public class MuriHubTask : CoreTask
    {
        private CoreTP.CoreTimer _itiTimer;

        private MuriHubItemConfigurator _itemConfigurator => ItemConfigurator as MuriHubItemConfigurator;
        private MuriHubTaskConfig _taskConfig => Config as MuriHubTaskConfig;

        protected override void DoPretrial(ITaskTrial trial)
        {
            WaitForITI(trial);
        }

        /// <summary>
        /// The trial starts (PretrialDone) once the inter-trial interval has passed.
        /// </summary>
        private async void WaitForITI(ITaskTrial trial)
        {
            _itiTimer ??= new CoreTP.CoreTimer();
            await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDurationSec);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            GeneralTaskResponseOutput response = ResponseOutput(trialOutput);
            // Cast with as; non-MuriHub responder output gives null and throws below.
            MuriHubResponderOutput responder = ResponderOutput(trialOutput) as MuriHubResponderOutput;
            return new MuriHubTaskTrialResult
            {
                isCorrect = IsCorrect(response.SelectedInt, responder.timedOut),
                timedOut = responder.timedOut,
            };
        }

        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            // A timed-out trial is always scored as incorrect, whatever value was selected.
            if (timedOut) return false;
            return _taskConfig.dataset.Evaluator.Evaluate(
                _itemConfigurator.TrialConfig,
                selectedValue);
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult) =>
            new MuriHubFeedbackProperties
            {
                isCorrect = (trialResult as MuriHubTaskTrialResult).isCorrect,
                isTimeout = (trialResult as MuriHubTaskTrialResult).timedOut,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
            };

        /// <summary>
        /// The sequence index is the trial index, so trials run in dataset order; returning null
        /// ends the task after the last one.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            GeneralTaskItemConfiguratorParams configParams = new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult,
            };
            _itemConfigurator.Update(configParams);

            // Views are configured only when a trial exists; the same trial object is reused with
            // fresh view configs.
            if (_itemConfigurator.HasNoMoreTrials) return null;

            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
            return currentTrial;
        }

        protected virtual MuriHubStimulusViewConfig NextStimulusViewConfig() =>
            new MuriHubStimulusViewConfig
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
            };

        protected virtual MuriHubResponseViewConfig NextResponseViewConfig() =>
            new MuriHubResponseViewConfig
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
            };
    }
}
