/*
 * Begin resets the counters and records the starting level. For each trial, NextTrial picks the
 * direction and configures both views, DoPretrial waits out the gap, and EvaluateTrial scores the
 * answer and updates the counters. The direction field carries each trial's target from NextTrial
 * to EvaluateTrial, so they must run in that order. TaskOutput reports a failed practice, and
 * FinalizeLoggers writes the summary from the counters and levels.
 */
using System;
using BGC.Utility;
using EFMat;
using LightJson;
using TaskAlgorithm = TaskPattern.Algorithm.AdaptiveScan.AdaptiveScanAlgorithmGtp;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// One direction phase. A trial plays a sound sweeping in one of the stage's directions, picked
    /// at random, at the algorithm's level, and takes the direction (or the time out); it is right
    /// when the direction matches (with no directions, any answer is). Tutorial, practice and
    /// remedial run their number of trials; the assessment submits each outcome to the adaptive
    /// algorithm and runs until the algorithm is done. A practice with an error is failed. Trials
    /// are logged to "DirectionTrial", the phase's summary to the battery log.
    /// </summary>
    public class DirectionTaskTask : GeneralTask
    {
        /// <summary>
        /// Compared as plain strings against "Tutorial", "Practice" and "Assessment"; "Remedial"
        /// matches none of them, so it behaves like practice but never fails.
        /// </summary>
        public string Phase;
        /// <summary>
        /// int.MaxValue means no trial cap, and the assessment keeps it so the algorithm ends the
        /// phase.
        /// </summary>
        public int TrialCount = int.MaxValue;

        /// <summary>
        /// Each trial adds to exactly one counter: correct answers, wrong answers, or no answer.
        /// </summary>
        private int correctCount, incorrectCount, noResponseCount;
        private double startTime, startLevel;
        private string direction;

        private DirectionTaskConfig DirectionConfig => (DirectionTaskConfig)Config;
        private bool IsAssessment => Phase == "Assessment";
        /// <summary>
        /// -1 when there is no algorithm or it is not AdaptiveScanAlgorithmGtp.
        /// </summary>
        private double Level => (DirectionConfig.Algorithm as TaskAlgorithm)?.Level ?? -1;

        public override void Begin(Action<ITask> taskDone)
        {
            correctCount = incorrectCount = noResponseCount = 0;
            // Read before any trial, so the summary compares it with the level at the end.
            startLevel = Level;
            base.Begin(taskDone);
        }

        protected override void SetupLoggers()
        {
            // The same time stamps the logger and the summary entry.
            startTime = Epoch.Time;
            var logger = (DirectionTaskTrialLogger)TrialLogger;
            logger.logName = "DirectionTrial";
            logger.startTime = startTime;
            // Without a builder config or stage info, null is logged in place of the serialized
            // text.
            logger.serializedStageInfo = DirectionConfig.BuilderConfig?.StageInfo?.Serialize();
            logger.serializedScriptContext = DirectionConfig.BuilderConfig?.ScriptContext?.Serialize();
            logger.BeginTrialLogger();
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // With TrialCount 3, index 3 ends the phase.
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            // `!= false` is also true when Algorithm is null, so an assessment with no algorithm
            // runs no trials.
            if (index >= TrialCount || (IsAssessment && DirectionConfig.Algorithm?.IsDone() != false))
            {
                return null;
            }
            string[] offered = DirectionTaskResponseView.Offered(DirectionConfig.DirectionMode);
            // The int overload of Random.Range excludes its maximum, so each offered direction is
            // equally likely.
            direction = offered[UnityEngine.Random.Range(0, offered.Length)];
            var viewConfig = new DirectionTaskStimulusViewConfig
            {
                AssessmentInfo = DirectionConfig.AssessmentInfo,
                direction = direction,
                level = Level,
                inputMode = DirectionConfig.InputMode,
                mode = DirectionConfig.DirectionMode,
                cueTime = DirectionConfig.TimingConfig.cueTime,
                showCue = Phase == "Tutorial"
            };
            (currentTrial.StimulusView() as GeneralTaskView)?.SetConfig(viewConfig);
            (currentTrial.ResponseView() as GeneralTaskView)?.SetConfig(viewConfig);
            (currentTrial.ResponseView() as DirectionTaskResponseView)?.HideButtons();
            // The same trial object is returned, reused with the new view configs.
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Waits 1 s when the stage gives no inter-trial time.
            PretrialDoneAfter(trial, DirectionConfig.TimingConfig.InterTrialSeconds);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // -1 when there is no response output or nothing was selected.
            int response = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            string answer = response >= 0 ? DirectionTaskResponseView.Directions[response] : "";
            // In None mode any answer counts as correct, but a time out never does.
            bool correct = response >= 0 && (answer == direction || DirectionConfig.DirectionMode == Input.DirectionMode.None);
            // Read before the submit, so the result logs the level this trial was played at.
            double level = Level;
            if (IsAssessment)
            {
                // Only the assessment moves the algorithm; practice and remedial leave the level
                // alone.
                DirectionConfig.Algorithm?.SubmitTrialResult(correct);
            }
            correctCount += correct ? 1 : 0;
            incorrectCount += !correct && response >= 0 ? 1 : 0;
            noResponseCount += response < 0 ? 1 : 0;
            // trialNum counts from 1; reactionTime is elapsedTime times 1000, or -1 on a time out.
            return new DirectionTaskTrialResult
            {
                phase = Phase,
                trialNum = GetTrialIndex() + 1,
                direction = direction,
                response = answer,
                level = level,
                isCorrect = correct,
                timedOut = response < 0,
                reactionTime = response < 0 ? -1 : ((GeneralTaskResponderOutput)ResponderOutput(trialOutput)).elapsedTime * 1000
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // The result itself is the feedback properties, which DirectionTaskResponseView casts
            // back.
            return (DirectionTaskTrialResult)trialResult;
        }

        public override ITaskOutput TaskOutput()
        {
            // For example, a three-trial practice with 2 correct ends at index 2, and 2 < 3 marks
            // it failed; any error or time out fails it.
            return new EFMatTaskOutput { failedPractice = Phase == "Practice" && correctCount < GetTrialIndex() + 1 };
        }

        protected override void FinalizeLoggers()
        {
            ((DirectionTaskTrialLogger)TrialLogger).EndTrialLogger();
            // TotalTrials is the sum of the three counters, and EndLevel is read at the time the
            // phase finishes.
            LogManager.GetBatteryLog().LogJsonObject("DirectionSummary", startTime, new JsonObject
            {
                { "Phase", Phase },
                { "TotalTrials", correctCount + incorrectCount + noResponseCount },
                { "NumCorrect", correctCount },
                { "NumIncorrect", incorrectCount },
                { "NoResponse", noResponseCount },
                { "StartLevel", startLevel },
                { "EndLevel", Level }
            });
        }
    }
}
