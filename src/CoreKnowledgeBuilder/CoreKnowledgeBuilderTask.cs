/*
 * Drives each trial through the item configurator, the round screen and the loggers. NextTrial
 * asks the configurator for the next item, using the algorithm's sequence index and the last
 * result. It returns null when no item comes back, and otherwise hands the Stim and Response
 * configs to the views. DoPretrial shows the round screen only on a round's first trial and starts
 * the trial when that screen closes. PretrialDone stamps the presentation time that EvaluateTrial
 * stores with the answer, and both loggers share one start time.
 */
using BGC.Utility;
using NewMuri.Core;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Runs one phase of the quiz: its rounds' questions, each trial asking the next question of the
    /// dataset and taking one of the four answers or a timeout. Before the first question of each round a round screen says
    /// which round and level come (after the first round, with the last round's score and whether
    /// the level goes up, stays or goes down, and a Quit button). Each answer is logged to the
    /// "CoreKnowledgeBuilder" log and counted for the summary. (The practice and remedial
    /// phases are in CoreKnowledgeBuilderPracticeTask.cs.)
    /// </summary>
    public class CoreKnowledgeBuilderTask : GeneralTask
    {
        protected CoreKnowledgeBuilderItemConfigurator _itemConfigurator => ItemConfigurator as CoreKnowledgeBuilderItemConfigurator;
        protected CoreKnowledgeBuilderTaskConfig _taskConfig => Config as CoreKnowledgeBuilderTaskConfig;

        /// <summary>
        /// One round-screen view is reused for the whole phase; each Show replaces its callback.
        /// </summary>
        private readonly CoreKnowledgeBuilderPreTrialFeedbackView _roundView = new CoreKnowledgeBuilderPreTrialFeedbackView();
        /// <summary>
        /// Epoch time at which the pretrial step released the current trial; it is copied into each
        /// result.
        /// </summary>
        private double _presentationTime;
        /// <summary>
        /// Running count of evaluated trials across all rounds of this phase, starting at 1.
        /// </summary>
        private int _trialNum;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // algorithmValue must be a SimpleSequenceAlgorithmValue. TrialResult is null on the
            // first trial, which the configurator treats as a correct previous answer.
            _itemConfigurator.UpdateConfiguration(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = ((SimpleSequenceAlgorithmValue)algorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }
            currentTrial.Configure(new GeneralTaskTrialConfig());
            currentTrial.StimulusView()?.SetConfig(new CoreKnowledgeBuilderStimulusViewConfig { itemConfig = _itemConfigurator.Stim });
            currentTrial.ResponseView()?.SetConfig(new CoreKnowledgeBuilderResponseViewConfig { itemConfig = _itemConfigurator.Response });
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            CoreKnowledgeBuilderDataset dataset = _taskConfig.dataset;
            // The round screen shows only when the dataset's Trial is 1; for any other trial, the
            // pretrial step ends at once.
            if (dataset.Trial != 1)
            {
                PretrialDone(trial);
                return;
            }
            var elements = (TaskViewPresenter.TaskView as CoreKnowledgeBuilderTaskView).GetElements.preTrialFeedbackViewElements;
            // Local callback, so dismissing the round screen starts this same trial.
            void RoundScreenDone() => PretrialDone(trial);
            // Round 1 uses Show. Later rounds use Show1 with the previous level and score; for
            // example, PreviousLevel 2, Level 3 and 80 show the go-up message.
            if (dataset.Round == 1)
            {
                _roundView.Show(elements, dataset.Level, dataset.Round, dataset.Rounds, RoundScreenDone, trial);
            }
            else
            {
                _roundView.Show1(elements, dataset.PreviousLevel, dataset.Level, dataset.PreviousPercentCorrect, dataset.Round, dataset.Rounds, RoundScreenDone);
            }
        }

        protected override void PretrialDone(ITaskTrial trial)
        {
            // Stamped when the trial is released, which happens after any round screen has been
            // dismissed.
            _presentationTime = Epoch.Time;
            base.PretrialDone(trial);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var responderOutput = (CoreKnowledgeBuilderResponderOutput)ResponderOutput(trialOutput);
            // The responder sets responseTime to -1 when no response came, so a negative time
            // means a timeout and the selection is not read.
            bool timedOut = responderOutput.responseTime < 0;
            int selected = timedOut ? -1 : ResponseOutput(trialOutput).SelectedInt;
            // trialNum is pre-incremented, so the first result gets 1.
            return new CoreKnowledgeBuilderTaskTrialResult
            {
                trialNum = ++_trialNum,
                selectedInt = selected,
                isCorrect = selected == _itemConfigurator.Trial.correctChoice,
                timedOut = timedOut,
                presentationTime = _presentationTime,
                responseTime = responderOutput.responseTime
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (CoreKnowledgeBuilderTaskTrialResult)trialResult;
            CoreKnowledgeBuilderDatasetItem item = _itemConfigurator.Trial;
            // progress divides the dataset's Trial by QuestionsPerRound; for example, trial 3 of
            // 10 gives 0.3. correctAnswerText indexes the choices with correctChoice, which must
            // lie within the choice list.
            return new CoreKnowledgeBuilderFeedbackProperties
            {
                timingConfig = _taskConfig.TimingConfig as CoreKnowledgeBuilderTimingConfig,
                isCorrect = result.isCorrect,
                isTimeout = result.timedOut,
                progress = (float)_taskConfig.dataset.Trial / _taskConfig.dataset.QuestionsPerRound,
                questionInfoText = _itemConfigurator.TrialFeedback.questionInfo,
                isCorrectText = result.timedOut ? "Time is up!" : result.isCorrect ? "That was correct!" : "That was incorrect.",
                correctAnswerText = "The correct answer is: " + item.responseChoices[item.correctChoice].choiceText
            };
        }

        protected override void SetupLoggers()
        {
            var trialLogger = (CoreKnowledgeBuilderTrialLogger)TrialLogger;
            var summaryLogger = (CoreKnowledgeBuilderSummaryLogger)TaskSummaryLogger;
            // Both loggers get the same start time, so the summary's StartTime matches the trial
            // log's Start event.
            trialLogger.StartTime = summaryLogger.StartTime = Epoch.Time;
            // Stage info and script context are copied only when the logging meta is a
            // PartLoggingMeta; otherwise they stay unchanged.
            if (_taskConfig.LoggingMeta is PartLoggingMeta meta)
            {
                trialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
                summaryLogger.serializedScriptContext = meta.serializedScriptingContext;
            }
        }

        /// <summary>
        /// The trial logger reads the current item and the dataset's position, so it gets the
        /// configurator and config again before every entry.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            ((CoreKnowledgeBuilderTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
            TrialLogger.AddResults(TrialResult, trialOutput);
        }

        /// <summary>
        /// A phase that asked no question opened no log and has nothing to sum up.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            if (TrialResult == null)
            {
                return;
            }
            ((CoreKnowledgeBuilderTrialLogger)TrialLogger).EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
