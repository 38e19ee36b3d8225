/*
 * Runs the math fluency trials on top of the congruency task flow. For each trial, NextTrial moves
 * the item configurator to the algorithm's sequence index and configures the trial and its views
 * from it. EvaluateTrial then turns the integer response into a result holding the equation, the
 * chosen and correct answers and the timings, and that result feeds feedback, logging and the
 * accumulator. DoPretrial starts the task view's countdown once it is eligible and delays each
 * trial by the inter-trial time, and ShouldAbortTask ends the task once that countdown has run
 * out.
 */
using TaskPattern;
using CoreSequence;
using EFMat;
using EFMatCongruency;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTask : EFMatCongruencyTask
    {
        #region Members
        /// <summary>
        /// Typed views of the base item configurator and config; the casts give null for other
        /// types, and the methods below dereference them without null checks.
        /// </summary>
        protected EFMatFluencyItemConfigurator _itemConfigurator => ItemConfigurator as EFMatFluencyItemConfigurator;
        protected EFMatFluencyTaskConfig _taskConfig => Config as EFMatFluencyTaskConfig;

        #endregion

        #region Presentation Lifecycle
        protected override ITaskTrialConfig NextTrialConfig()
        {
            return new EFMatFluencyTrialConfig()
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig
            };
        }

        protected override TaskPattern.ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // The sequence controller must produce a SimpleResponseTrialSequenceOutput<int>, or
            // this cast yields null and the following lines throw.
            var seqOutput = SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<int>;
            
            var timedOut = seqOutput.Response.TimedOut;
            var selectedInt = seqOutput.Response.Value;
            var stimTime = (trial.StimulusView() as ITaskStimulusTimesSource).GetPresentationTime();
            
            var responseTime = seqOutput.Response.ResponseTime;
            // Example: a stimulus shown at 10.2 and a response at 11.5 give a reaction time of
            // 1.3, in the same time units.
            var reactionTime = responseTime - stimTime;

            var correctAnswer = _itemConfigurator.Trial.answer;            
            // Correctness is decided before the timeout check, from whatever Value the response
            // holds.
            var isCorrect = IsCorrect(selectedInt, correctAnswer);

            if (timedOut)
            {
                // On a timeout both times are recorded as -1, while presentationTime keeps the
                // real stimulus time.
                reactionTime = responseTime = -1;
            }

            // The response view must be an EFMatFluencyResponseView, because its answer options
            // are read without a null check.
            var responseView = trial.ResponseView() as EFMatFluencyResponseView;

            return new EFMatFluencyTaskTrialResult()
            {
                num1 = _itemConfigurator.Trial.num1,
                num2 = _itemConfigurator.Trial.num2,
                operationSymbol = _itemConfigurator.Trial.operationSymbol,
                setOfAnswerOptions = responseView.GetAnswerOptions(),
                selectedAnswer = selectedInt,
                correctAnswer = correctAnswer,

                trialStartTime = OldEFMatPresentationTime,
                presentationTime = stimTime,
                responseTime = responseTime,
                reactionTime = reactionTime,

                timedOut = timedOut,

                isCorrect = isCorrect,
            };
        }

        private bool IsCorrect(int selectedInt, int correctAnswer)
        {
            return selectedInt == correctAnswer;
        }        

        protected override TaskPattern.ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(TaskPattern.ITaskTrialOutput trialOutput, TaskPattern.ITaskTrialResult trialResult)
        {
            var seqOutput = SequenceOutput(trialOutput) as SimpleResponseTrialSequenceOutput<int>;
            var result = trialResult as GeneralTaskTrialResult;
            // Feedback uses a fixed 0.5 duration and is never skipped; the selected and correct
            // sums are the current trial's chosen and correct answers.
            return new EFMatFluencyFeedbackProperties()
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                duration = 0.5f,
                isCorrect = result.isCorrect,
                selectedSum = seqOutput.Response.Value,
                
                correctSum = _itemConfigurator.Trial.answer,
                skipFeedback = false,
            };            
        }
        #endregion
        #region Override

        protected override void DoPretrial(ITaskTrial trial)
        {
            var config = _taskConfig.TimingConfig as EFMatFluencyTimingConfig;
            var taskView = TaskViewPresenter.TaskView as EFMatFluencyTaskView;
            
            // The timer is started only when it has not been started yet, its duration is positive
            // and it shows no remaining time; a duration of 0 never starts it.
            if(!taskView.TimerHasBeenStarted() && taskView.GetTimerDuration() > 0 && !taskView.TimerAlreadyRunning())
            { 
                taskView.StartTimer();
            }

            // The base pretrial is handed to the coroutine utility to run after config.itiTime
            // instead of being called here directly.
            BGC.Utility.CoroutineUtility.RunFunctionAfterTime(config.itiTime, () => base.DoPretrial(trial));
        }

        protected override bool ShouldAbortTask()
        {
            var taskView = TaskViewPresenter.TaskView as EFMatFluencyTaskView;

            // True once the timer has been started and has no remaining time, that is, after the
            // countdown expires.
            return taskView.TimerHasBeenStarted() && !taskView.TimerAlreadyRunning();      
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            var seqAlgorithmValue = algorithmValue as SimpleSequenceAlgorithmValue;
            // Must run before the checks and view configs below, which read the configurator's
            // state for this index.
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = seqAlgorithmValue.SequenceIndex
            });

            if (!_itemConfigurator.HasItemConfigs())
            {
                // A null trial ends the run once the configurator has no item for this index.
                return null; // Done
            }
            
            // The response view is skipped if it is not a fluency response view, but the stimulus
            // view cast has no null guard, so that view must match.
            currentTrial.Configure(NextTrialConfig());
            (currentTrial.ResponseView() as EFMatFluencyResponseView)?.SetConfig(NextResponseViewConfig());
            (currentTrial.StimulusView() as EFMatFluencyStimulusView).SetConfig(NextStimulusViewConfig());
            return currentTrial;
        }


        /// <summary>
        /// Both view configs share the task timing config and the configurator's current
        /// StimulusItemConfig; only the stimulus view also gets cueTime.
        /// </summary>
        protected virtual EFMatFluencyStimulusViewConfig NextStimulusViewConfig()
        {
            var itemConfigurator = _itemConfigurator;
            
            return new EFMatFluencyStimulusViewConfig
            {                
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                itemConfig = itemConfigurator.StimulusItemConfig,
                cueTime = _taskConfig.cueTime,
            };
        }
        protected virtual EFMatFluencyResponseViewConfig NextResponseViewConfig()
        {
            
            var itemConfigurator = _itemConfigurator;

            
            return new EFMatFluencyResponseViewConfig
            {
                timingConfig = _taskConfig.TimingConfig as EFMatFluencyTimingConfig,
                itemConfig = itemConfigurator.StimulusItemConfig,
            };
        }

        #endregion

        #region Logging

        protected override void SetupLoggers()
        {
            ((EFMatTrialLogger)TrialLogger).startTime = OldEFMatPresentationTime;
            ((EFMatTrialLogger)TrialLogger).logName = "MathFluency_Trial";

            ((EFMatSummaryLogger)TaskSummaryLogger).startTime = OldEFMatPresentationTime;
            ((EFMatSummaryLogger)TaskSummaryLogger).logName = "MathFluency";

            // Battery stage info and scripting context are added only when the config implements
            // IEFMatHasLoggingMeta and its LoggingMeta is set; otherwise only the start times and
            // log names are set.
            var loggingMeta = (_taskConfig as IEFMatHasLoggingMeta)?.LoggingMeta;
            if (loggingMeta == null)
            {
                return;
            }

            ((EFMatTrialLogger)TrialLogger).serializedStageInfo = loggingMeta.serializedBatteryStageInfo;
            ((EFMatSummaryLogger)TaskSummaryLogger).serializedScriptContext = loggingMeta.serializedScriptingContext;
        }

        /// <summary>
        /// SetItemConfig is called before AddResults, so the logger holds the current trial's
        /// configurator when the result is added.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((EFMatFluencyTrialLogger)TrialLogger).SetItemConfig(_itemConfigurator);
            ((EFMatTrialLogger) TrialLogger).AddResults(TrialResult, trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            ((EFMatFluencyAccumulator) TaskAccumulator).SetTrialData(_itemConfigurator);
            ((EFMatAccumulator) TaskAccumulator).AddResults(taskTrialResult, trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            ((EFMatTrialLogger)TrialLogger).EndTrialLogger();
            ((EFMatSummaryLogger)TaskSummaryLogger).Finalize(((EFMatAccumulator)TaskAccumulator).Output());
        }
        #endregion
    }

}
