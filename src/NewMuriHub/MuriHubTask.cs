/*
 * Drives each trial of the task. NextTrial selects the item for the current sequence index and
 * gives both views fresh configs, and DoPretrial waits out the inter-trial interval before the
 * trial starts. After a response, EvaluateTrial scores it and CreateTrialFeedbackProperties passes
 * the outcome on to feedback. The item configurator is shared state: the interval, the scoring and
 * the view configs all read its current trial.
 */
using CoreTP;
using Cysharp.Threading.Tasks;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTask : CoreTask
    {
        private CoreTimer _itiTimer;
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
            // One timer is created on first use and reused for every later interval.
            _itiTimer ??= new CoreTimer();
            // This reads the configurator's current trial, so Update must already have selected
            // one.
            await _itiTimer.StartDelay(_itemConfigurator.Trial.itiDurationSec);
            PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var responses = ResponseOutput(trialOutput);
            MuriHubResponderOutput responderOutput = ResponderOutput(trialOutput) as MuriHubResponderOutput;
            return new MuriHubTaskTrialResult()
            {
                isCorrect = IsCorrect(responses.SelectedInt, responderOutput.timedOut),
                timedOut = responderOutput.timedOut
            };
        }

        private bool IsCorrect(int selectedValue, bool timedOut)
        {
            // A timeout is scored as incorrect without asking the evaluator.
            if (timedOut)
            {
                return false;
            }

            // Example: tapping B gives index 1, and 1 + 1 = 2 matches correctResponse 2. A trial
            // with correctResponse 0 matches neither button index.
            return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = trialResult as MuriHubTaskTrialResult;
            return new MuriHubFeedbackProperties()
            {
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
            };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The sequence index from the algorithm is used directly as the dataset index.
            GeneralTaskItemConfiguratorParams configParams = new GeneralTaskItemConfiguratorParams()
            {
                trialIndex = (algorithmValue as InfiniteSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            };

            _itemConfigurator.Update(configParams);

            // An index past the last trial makes this method return null instead of a trial.
            if (_itemConfigurator.HasNoMoreTrials)
            {
                return null;
            }
            

            // The same trial object is reused; only its views get new configs built from the newly
            // selected item.
            currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
            currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());

            return currentTrial;
        }

        protected virtual MuriHubStimulusViewConfig NextStimulusViewConfig()
        {
            return new MuriHubStimulusViewConfig()
            {
                itemConfig = _itemConfigurator.StimConfig,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
            };
        }

        protected virtual MuriHubResponseViewConfig NextResponseViewConfig()
        {
            return new MuriHubResponseViewConfig()
            {
                itemConfig = _itemConfigurator.ResponseConfig,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
            };
        }

    }
}
