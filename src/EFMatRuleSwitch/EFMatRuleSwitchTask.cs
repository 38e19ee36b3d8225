/*
 * NextTrial and EvaluateTrial both read the current item with _itemConfigurator.Trial(). NextTrial
 * does so after moving the configurator to the algorithm's sequence index, and hands the item to
 * both views. EvaluateTrial does so to score the answer, so scoring relies on that call returning
 * the item the trial was set up with. DoPretrial delays the base pretrial by the pause, and
 * LogTrialOutput gives the trial logger the configurator before each result is added.
 */
using System;
using BGC.Utility;
using CoreSequence;
using EFMat;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// A rule-switch phase: after the inter-trial pause (and the pre-task pause before the first
    /// trial) each trial shows the next item of the phase's dataset and takes an A or B answer,
    /// right when it names the item's category (A: vowel or even, B: consonant or odd). A trial
    /// whose rule differs from the trial before is a switch trial. Trials go to the
    /// "EFMatRuleSwitch" log, the phase's summary to the battery log.
    /// </summary>
    public class EFMatRuleSwitchTask : EFMatCongruencyTask
    {
        /// <summary>
        /// These as-casts give null when the base holds another type; _timing may be null, which
        /// DoPretrial allows for.
        /// </summary>
        protected EFMatRuleSwitchTaskConfig _taskConfig => Config as EFMatRuleSwitchTaskConfig;
        protected EFMatRuleSwitchLetterNumberItemConfigurator _itemConfigurator => ItemConfigurator as EFMatRuleSwitchLetterNumberItemConfigurator;
        protected EFMatRuleSwitchTimingConfig _timing => _taskConfig.TimingConfig as EFMatRuleSwitchTimingConfig;

        protected override ITaskTrialConfig NextTrialConfig()
        {
            return new EFMatRuleSwitchTrialConfig { timingConfig = _timing };
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The cast throws if the algorithm value is not a SimpleSequenceAlgorithmValue.
            _itemConfigurator.UpdateConfiguration(((SimpleSequenceAlgorithmValue)algorithmValue).SequenceIndex);
            EFMatCongruencyDatasetItem item = _itemConfigurator.Trial();
            // No item for this index yields no trial.
            if (item == null)
            {
                return null;
            }

            currentTrial.Configure(NextTrialConfig());
            // One view config serves both views; a view that is not a GeneralTaskView gets none.
            var viewConfig = new EFMatRuleSwitchTrialViewConfig { item = item };
            (currentTrial.StimulusView() as GeneralTaskView)?.SetConfig(viewConfig);
            (currentTrial.ResponseView() as GeneralTaskView)?.SetConfig(viewConfig);
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // For example, itiTime 0.5 and preTaskTime 2 give 2.5 s before the first trial
            // (trialIndex 0) and 0.5 s before the others; null timing gives no wait.
            float wait = (_timing?.itiTime ?? 0f) + (_itemConfigurator.trialIndex == 0 ? _timing?.preTaskTime ?? 0f : 0f);
            CoroutineUtility.RunFunctionAfterTime(wait, () => base.DoPretrial(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatCongruencyDatasetItem item = _itemConfigurator.Trial();
            var response = (SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<int>)?.Response;
            // A missing response, a timeout or a negative value (the response step's timeout value
            // is -1) counts as no answer, with side -1.
            bool timedOut = response == null || response.TimedOut || response.Value < 0;
            int side = timedOut ? -1 : response.Value;
            // Side 0 names Vowel or Even and any other side Consonant or Odd, by the item's type;
            // e.g. side 1 on a number trial gives ("B", "Odd") below.
            string category = side < 0 ? "None" : item.letterNumTrialType == EFMatCongruencyDatasetItem.LetterNumTrialType.Letter
                ? (side == 0 ? "Vowel" : "Consonant")
                : (side == 0 ? "Even" : "Odd");

            // The first trial has no previous item, so it is never a switch trial;
            // presentationTime is -1 when the stimulus view gives no times.
            return new EFMatRuleSwitchTaskTrialResult
            {
                trialType = item.letterNumTrialType,
                isSwitchTrial = _itemConfigurator.PreviousTrial != null && _itemConfigurator.PreviousTrial.letterNumTrialType != item.letterNumTrialType,
                letterNumberResponse = Tuple.Create(side < 0 ? "None" : side == 0 ? "A" : "B", category),
                isCorrect = !timedOut && side == item.CorrectResponse,
                timedOut = timedOut,
                presentationTime = (trial.StimulusView() as ITaskStimulusTimesSource)?.GetPresentationTime() ?? -1,
                responseTime = timedOut ? -1 : response.ResponseTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // The cast throws unless the result is a GeneralTaskTrialResult, as EvaluateTrial's
            // is.
            return new EFMatRuleSwitchFeedbackProperties { isCorrect = ((GeneralTaskTrialResult)trialResult).isCorrect, timingConfig = _timing };
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("EFMatRuleSwitch", "EFMatRuleSwitch", _taskConfig.LoggingMeta);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((EFMatRuleSwitchLetterNumberTrialLogger)TrialLogger).SetItemConfig(_itemConfigurator);
            // SetItemConfig runs first so the logger holds the configurator when the result is
            // added.
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }
    }
}
