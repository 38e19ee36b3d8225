using BGC.Utility;
using PolyRulesGoNoGo.Shared;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// One GoNoGo round. Each trial run ends with the first response the view reports: a
    /// collectible response, a navigation response, or both. The item configurator moves to the
    /// next collectible trial only after a collectible response, so runs that answer only a
    /// navigation stimulus keep the trial. The evaluator scores each result; the collectible
    /// rules end the round on the collectible trial count or the timer, the navigation rules on
    /// theirs, and the round also ends when a difficulty algorithm ends the dataset.
    /// </summary>
    public class GoNoGoTask : GeneralTask
    {
        protected GoNoGoTaskConfig _taskConfig => Config as GoNoGoTaskConfig;
        protected GoNoGoTaskItemConfigurator _itemConfigurator => ItemConfigurator as GoNoGoTaskItemConfigurator;

        protected TerminationRulesInfo collectibleInfo;
        protected TerminationRulesInfo navInfo;

        public override void Begin(System.Action<ITask> taskDone)
        {
            collectibleInfo = new TerminationRulesInfo { StartTime = Epoch.Time };
            navInfo = new TerminationRulesInfo { StartTime = Epoch.Time };
            base.Begin(taskDone);
        }

        protected override bool ShouldAbortTask()
        {
            return ((ITerminationRules)_taskConfig.TerminationRulesCollectible)?.ShouldTerminate(collectibleInfo) == true
                || ((ITerminationRules)_taskConfig.TerminationRulesNav)?.ShouldTerminate(navInfo) == true;
        }

        /// <summary>
        /// Null, ending the round, once the dataset has no next trial.
        /// </summary>
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            var previous = TrialResult as GoNoGoTaskTrialResult;
            _itemConfigurator.UpdateConfiguration(new GoNoGoTaskItemConfiguratorParams(previous));
            if (_itemConfigurator.CurrentTrial == null)
            {
                return null;
            }

            var trial = (GoNoGoTaskTrial)currentTrial;
            if (previous == null || previous.EvaluatorOutput.HasCollectibleResponse)
            {
                trial.TrialNumber++;
            }
            trial.ResponseView()?.SetConfig(NextResponseViewConfig(_itemConfigurator.CurrentTrial));
            return trial;
        }

        /// <summary>
        /// What the ADHD progression shows for the round: the collectibles answered right, and the
        /// percent of collectible trials answered right as its score.
        /// </summary>
        public override ITaskOutput TaskOutput()
        {
            var output = TaskAccumulator?.Output() as GoNoGoTaskAccumulatorOutput;
            return new ADHD.GoNoGo.GoNoGoTaskOutput
            {
                CollectibleCorrectCount = output?.TotalCorrectCollectibles ?? 0,
                TotalScore = output?.TotalCollectibleTrials > 0 ? 100.0 * output.TotalCorrectCollectibles / output.TotalCollectibleTrials : 0
            };
        }

        protected virtual GoNoGoTaskResponseViewConfig NextResponseViewConfig(GoNoGoTaskDatasetItem nextItem)
        {
            return new GoNoGoTaskResponseViewConfig
            {
                TrialNumber = ((GoNoGoTaskTrial)Trial).TrialNumber,
                ItemConfig = _itemConfigurator.ViewItemConfig,
                TaskConfig = _taskConfig,
                ShowPerStimuliTimerBar = _taskConfig.ShowPerStimuliTimerBar,
                CollectibleInfo = collectibleInfo,
                NavInfo = navInfo
            };
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (GoNoGoTaskResponderOutput)ResponderOutput(trialOutput);
            GoNoGoTaskTrialEvaluatorOutput evaluation = new GoNoGoTaskTrialEvaluator(_itemConfigurator.CurrentTrial)
                .Evaluate(output.CollectibleResponse, output.NavResponse);

            if (evaluation.HasCollectibleResponse)
            {
                collectibleInfo.TrialCount++;
                collectibleInfo.AccuracyCorrectCount += evaluation.CollectibleCorrect ? 1 : 0;
            }
            if (evaluation.HasNavResponse)
            {
                navInfo.TrialCount++;
                navInfo.AccuracyCorrectCount += evaluation.NavCorrect ? 1 : 0;
            }

            return new GoNoGoTaskTrialResult
            {
                TrialNumber = ((GoNoGoTaskTrial)trial).TrialNumber,
                collectibleResponse = output.CollectibleResponse,
                navResponse = output.NavResponse,
                EvaluatorOutput = evaluation,
                RespondedNavIndex = output.NavResponse?.Index ?? -1,
                timedOut = output.CollectibleResponse != null && output.CollectibleResponse.ResponseTimeEpoch <= 0,
                isCorrect = evaluation.HasCollectibleResponse ? evaluation.CollectibleCorrect : evaluation.NavCorrect
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            GoNoGoTaskTrialEvaluatorOutput evaluation = ((GoNoGoTaskTrialResult)trialResult).EvaluatorOutput;
            return new GoNoGoTaskFeedbackProperties
            {
                HasCollectibleResult = evaluation.HasCollectibleResponse,
                CollectibleCorrect = evaluation.CollectibleCorrect,
                HasNavResult = evaluation.HasNavResponse,
                NavCorrect = evaluation.NavCorrect,
                ShouldCollect = evaluation.ShouldCollect
            };
        }

        /// <summary>
        /// The trial logger reads the trial from the item configurator, so it gets it first.
        /// </summary>
        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            if (TrialLogger is GoNoGoTaskTrialLogger logger)
            {
                logger.ItemConfigurator = _itemConfigurator;
            }
            base.LogTrialOutput(trialOutput);
        }

        /// <summary>
        /// Every evaluated trial is logged, so a round with a trial result has a trial log to end.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            if (TrialResult != null && TrialLogger is GoNoGoTaskTrialLogger logger)
            {
                logger.EndTrialLogger();
            }
            base.FinalizeLoggers();
        }
    }
}
