/*
 * Each call to NextTrial advances the item configurator once and builds a trial config from the
 * current target and the line's end labels, handing the same config to the trial and to its
 * response view; a null return ends the phase once the targets run out. EvaluateTrial reads the
 * integer tick from the trial's sequence output and scores it against the configurator's current
 * target. The scored result also serves as the feedback properties. The loggers get the
 * configurator so that trial rows can read its trial index and number set.
 */
using CoreSequence;
using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line phase: each trial shows the next target number and takes the tick it belongs
    /// at; right when it is the target's tick. A practice fails (with remedial in use) after
    /// practiceErrorsForRemedial wrong or missing answers. Trials go to the "EFMatNumberLine_Trial"
    /// log, the summary to the battery log as "EFMatNumberLine".
    /// </summary>
    public class EFMatNumberLineTask : EFMatPhaseTask
    {
        protected EFMatNumberLineTaskConfig _taskConfig => Config as EFMatNumberLineTaskConfig;
        protected EFMatNumberLineItemConfigurator _itemConfigurator => ItemConfigurator as EFMatNumberLineItemConfigurator;

        /// <summary>
        /// Without remedial in use, int.MaxValue puts the error threshold out of reach, so a
        /// practice does not fail.
        /// </summary>
        protected override int ErrorsForRemedial => _taskConfig.usingRemedial ? _taskConfig.practiceErrorsForRemedial : int.MaxValue;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // TrialIndex starts at -1, so the first call selects target 0. With 5 targets the
            // sixth call reaches index 5, HasTrial turns false, and the phase gets null.
            _itemConfigurator.UpdateConfiguration();
            if (!_itemConfigurator.HasTrial)
            {
                return null;
            }

            var config = new EFMatNumberLineTrialConfig
            {
                target = _itemConfigurator.Target,
                label = _itemConfigurator.Label(_itemConfigurator.Target),
                startLabel = _itemConfigurator.Label(0),
                endLabel = _itemConfigurator.Label(10),
                isPractice = isPractice,
                useSubmit = _taskConfig.useSubmit,
                timingConfig = _taskConfig.TimingConfig
            };
            currentTrial.Configure(config);
            ((GeneralTaskView)currentTrial.ResponseView()).SetConfig(config);
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            SequenceResponse<int> response = ((SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput)).Response;
            // This is the same target NextTrial used, because only UpdateConfiguration moves the
            // index and it is not called between the two methods.
            int target = _itemConfigurator.Target;
            // The error is the distance between the answered tick and the target tick over the 10
            // steps of the line. For example, tick 7 answered for target 3 gives |7-3|/10 = 0.4.
            var result = new EFMatNumberLineTaskTrialResult
            {
                target = target,
                label = _itemConfigurator.Label(target),
                answer = response.TimedOut ? -1 : response.Value,
                answerLabel = response.TimedOut ? "" : _itemConfigurator.Label(response.Value),
                error = response.TimedOut ? -1 : System.Math.Abs(response.Value - target) / 10.0,
                presentationTime = ((ITaskStimulusTimesSource)trial.ResponseView()).GetPresentationTime(),
                responseTime = response.TimedOut ? -1 : response.ResponseTime,
                timedOut = response.TimedOut,
                isCorrect = !response.TimedOut && response.Value == target
            };
            // Both times are Epoch milliseconds, so this is the time from the number appearing to
            // the tap. It is -1 when no answer came.
            result.reactionTime = result.timedOut ? -1 : result.responseTime - result.presentationTime;
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // No separate feedback object is built; the view reads the result itself.
            return (EFMatNumberLineTaskTrialResult)trialResult;
        }

        protected override void SetupLoggers()
        {
            // The casts below expect the number-line loggers that the builder supplies, and they
            // wire the configurator and phase name into those loggers.
            SetupEFMatLoggers("EFMatNumberLine_Trial", "EFMatNumberLine", _taskConfig.LoggingMeta);
            ((EFMatNumberLineTrialLogger)TrialLogger).itemConfigurator = _itemConfigurator;
            ((EFMatOutcomeSummaryLogger)TaskSummaryLogger).phase = PhaseName;
        }
    }
}
