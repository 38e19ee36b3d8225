using System;
using System.Collections;
using Algorithm.AdaptiveDifficultyAlgorithm;
using LightJson;
using SOM.Core;
using TaskPattern;
using UnityEngine;

namespace XRPsys
{
    /// <summary>
    /// The trial loop of the XRPsys vision tasks. Before each trial: the inter-trial interval (not
    /// before the first), the durable fixation, the attention cue and the post-fixation blank, each
    /// for its time (the eye tracker's gaze rests on the fixation point, so the fixation holds from
    /// its start). A trial shows the stimulus NextStimulus gives for the side NextSide draws (0 left,
    /// 1 right; -1 ends the task) for the stimulus time; it is drawn by nothing and its parameters go
    /// into the trial log. The left or right arrow key answers, else the answer time runs out. The
    /// answer is scored against the side and moves the difficulty algorithm, which ends the task when
    /// no trial is to follow; with UseCorrectIncorrect the correct or incorrect feedback shows for
    /// its time. The log LogName holds Start, one Trial per trial, and End with the summary (the
    /// accumulator's counts and the level reached), which also goes to the battery log under LogName.
    /// </summary>
    public class XRPsysTask : GeneralTask
    {
        private static readonly string[] Sides = { "Left", "Right" };

        public string LogName;
        public XRPsysTimingConfig Timing;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public bool UseCorrectIncorrect;
        public Func<int> NextSide;
        public Func<int, JsonObject> NextStimulus;

        private (int side, int difficulty, JsonObject stimulus) current;
        private bool algorithmDone;
        private double startTime;

        public override void Begin(Action<ITask> taskDone)
        {
            algorithmDone = false;
            base.Begin(taskDone);
        }

        protected override void SetupLoggers()
        {
            startTime = BGC.Utility.Epoch.Time;
            (TrialLogger as GeneralTaskJsonTrialLogger)?.Begin(null, null);
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int side = algorithmDone ? -1 : NextSide();
            if (side < 0)
            {
                return null;
            }
            current = (side, DifficultyAlgorithm.Difficulty, NextStimulus(side));
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            TaskPatternCoroutineHost.Run(Pretrial(trial));
        }

        private IEnumerator Pretrial(ITaskTrial trial)
        {
            if (GetTrialIndex() > 0)
            {
                yield return new WaitForSeconds(Timing.InterTrialSeconds);
            }
            yield return Fixation();
            yield return Wait(Timing.AttentionCueMS);
            yield return Wait(Timing.PostFixationBlankMS);
            PretrialDone(trial);
        }

        /// <summary>
        /// Waits until the eyes have held the fixation point for the durable fixation time.
        /// </summary>
        protected virtual IEnumerator Fixation()
        {
            yield return Wait(Timing.DurableFixationMS);
        }

        protected static WaitForSeconds Wait(int ms) => new WaitForSeconds(ms / 1000f);

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            int response = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            bool correct = response == current.side;
            algorithmDone = !DifficultyAlgorithm.SubmitTrialResult(correct);

            double reactionTime = response >= 0 && ResponderOutput(trialOutput) is GeneralTaskResponderOutput responderOutput
                ? responderOutput.elapsedTime * 1000 : -1;
            return new XRPsysTrialResult
            {
                isCorrect = correct,
                timedOut = response < 0,
                Record = new JsonObject
                {
                    { "Side", Sides[current.side] },
                    { "Response", response >= 0 ? Sides[response] : null },
                    { "IsCorrect", correct },
                    { "TimedOut", response < 0 },
                    { "ReactionTime", reactionTime },
                    { "Difficulty", current.difficulty },
                    { "NextDifficulty", DifficultyAlgorithm.Difficulty },
                    { "Feedback", UseCorrectIncorrect ? (correct ? "Correct" : "Incorrect") : "None" },
                    { "Stimulus", current.stimulus }
                }
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return UseCorrectIncorrect ? (XRPsysTrialResult)trialResult : null;
        }

        protected override void FinalizeLoggers()
        {
            var counts = (SomTaskAccumulatorOutput)TaskAccumulator.Output();
            WriteSummary(new JsonObject
            {
                { "NumTrials", counts.numTrials },
                { "NumCorrect", counts.numCorrectTrials },
                { "NumIncorrect", counts.numIncorrectTrials },
                { "NumTimedOut", counts.numTimedOut },
                { "FinalDifficulty", DifficultyAlgorithm.Difficulty }
            });
        }

        /// <summary>
        /// Ends the trial log with <paramref name="summary"/> and adds it to the battery log.
        /// </summary>
        protected void WriteSummary(JsonObject summary)
        {
            LogManager.GetBatteryLog().LogJsonObject(LogName, startTime, summary);
            (TrialLogger as GeneralTaskJsonTrialLogger)?.End(summary);
        }
    }
}
