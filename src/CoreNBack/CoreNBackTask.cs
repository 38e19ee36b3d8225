/*
 * Runs one n-back phase as a trial loop. Begin resets the counters and the algorithm, and for the
 * assessment also restores the saved algorithm state and starts the level watcher. NextTrial picks
 * each item from the shown-item history and the current level, records its target and lure flags,
 * and hands it to the response view. EvaluateTrial scores the answer against those flags and, in
 * the assessment, feeds the algorithm. TaskOutput and FinalizeLoggers then report the counters.
 * Whether FixedItems is null separates the assessment from the practice and remedial rounds
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// One n-back phase. A trial shows an item of the stimulus set; collecting it says it is the
    /// item n trials back (n: the level), passing that it is not. Practice and remedial show their
    /// fixed item lists at the starting level; the assessment runs the stage's number of trials,
    /// spreading its targets (the item n back) and lures (an item one place off) over them, with
    /// the level moved by the difficulty algorithm until it ends the run or a watched level change
    /// ends the task. Trials are logged to "CoreNBackTrial", the phase's summary to the battery log.
    /// </summary>
    public class CoreNBackTask : GeneralTask
    {
        /// <summary>
        /// Copied into every trial result and the summary log.
        /// </summary>
        public string Phase;
        /// <summary>
        /// Indices into the stimulus set, one per trial. Non-null marks practice or remedial; null
        /// marks the assessment.
        /// </summary>
        public List<int> FixedItems;

        /// <summary>
        /// Names of the items shown so far, newest last; targets and lures are found by counting
        /// back from the end.
        /// </summary>
        private readonly List<string> history = new List<string>();
        private bool algorithmContinues;
        /// <summary>
        /// errorCount includes timeouts. collected counts only correct collects. targetsLeft and
        /// luresLeft are the assessment's remaining quotas.
        /// </summary>
        private int errorCount, collected, highestDifficulty, targetsLeft, luresLeft;
        private double startTime;
        /// <summary>
        /// Set in NextTrial and read in EvaluateTrial, so each trial must be generated before it is
        /// evaluated.
        /// </summary>
        private (string item, bool isTarget, bool isLure) current;

        private CoreNBackTaskConfig NBackConfig => (CoreNBackTaskConfig)Config;
        private IAdaptiveDifficultyAlgorithm Difficulty => NBackConfig.difficultyAlgorithm;

        public override void Begin(Action<ITask> taskDone)
        {
            history.Clear();
            errorCount = collected = highestDifficulty = 0;
            targetsLeft = NBackConfig.numTargets;
            luresLeft = NBackConfig.numLures;
            algorithmContinues = true;
            // Initialize runs first so a deserialized state overrides the defaults.
            Difficulty.Initialize();
            if (FixedItems == null)
            {
                (Difficulty as ISerializableAdaptiveDifficultyAlgorithm)?.DeserializeState(NBackConfig.serializedAlgorithmState, true);
                // The watcher starts from the level after restoring state, so a restored level is
                // not taken as a change.
                NBackConfig.DifficultyChange?.Initialize(Difficulty.Difficulty);
            }
            // Called last so every counter is reset before the first trial is requested.
            base.Begin(taskDone);
        }

        protected override void SetupLoggers()
        {
            // The same start time stamps the trial log and the phase summary.
            startTime = Epoch.Time;
            var logger = (CoreNBackTrialLogger)TrialLogger;
            logger.logName = "CoreNBackTrial";
            logger.startTime = startTime;
            logger.serializedStageInfo = NBackConfig.LoggingMeta?.serializedBatteryStageInfo;
            logger.serializedScriptContext = NBackConfig.LoggingMeta?.serializedScriptingContext;
            logger.BeginTrialLogger();
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The zero-based trial index; the cast throws if the algorithm value is of another
            // type.
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            // The fixed list's length bounds practice and remedial; numTrials bounds the
            // assessment.
            int trials = FixedItems?.Count ?? NBackConfig.numTrials;
            if (index >= trials || !algorithmContinues)
            {
                return null;
            }

            int n = Difficulty.Difficulty;
            // The item n trials back, or null while fewer than n items have been shown. For
            // example, history A,B,C with n=2 gives B.
            string back = history.Count >= n ? history[history.Count - n] : null;
            // Items n−1 and n+1 back, skipping positions that do not exist and any equal to the
            // target. For example, history A,B,C,D with n=2 has target C and lures D and B.
            var lures = new[] { n - 1, n + 1 }.Where(k => k >= 1 && history.Count >= k).Select(k => history[history.Count - k]).Where(item => item != back).ToList();
            string item;
            if (FixedItems != null)
            {
                // Fixed items skip the random choice, but their target and lure flags are still
                // derived from the history below.
                item = Item(FixedItems[index]);
            }
            else if (back != null && targetsLeft > 0 && UnityEngine.Random.value * (trials - index) < targetsLeft)
            {
                // Chosen with probability about targetsLeft divided by the trials remaining. For
                // example, 3 targets left with 10 trials to go gives 0.3, which spreads the
                // targets over the rest of the run.
                item = back;
            }
            else if (lures.Count > 0 && luresLeft > 0 && UnityEngine.Random.value * (trials - index) < luresLeft)
            {
                // Uses the same spreading rule as targets, then picks one lure candidate
                // uniformly.
                item = lures[UnityEngine.Random.Range(0, lures.Count)];
            }
            else
            {
                // Every set item that is neither the target nor a lure.
                var others = Enumerable.Range(0, NBackConfig.numItemsInStimSet).Select(Item).Where(x => x != back && !lures.Contains(x)).ToList();
                // If nothing else exists, any item is drawn, and the flags below then mark it as a
                // target or lure if it matches one.
                item = others.Count > 0 ? others[UnityEngine.Random.Range(0, others.Count)] : Item(UnityEngine.Random.Range(0, NBackConfig.numItemsInStimSet));
            }
            // Flags come from the picked item itself, so every path yields consistent flags. An
            // item equal to the target is never also a lure.
            current = (item, item == back, item != back && lures.Contains(item));
            targetsLeft -= current.isTarget ? 1 : 0;
            luresLeft -= current.isLure ? 1 : 0;
            // Appended after the flags are computed, so the item is never compared with itself.
            history.Add(item);

            // Skipped when the trial has no response view.
            currentTrial.ResponseView()?.SetConfig(new CoreNBackViewConfig
            {
                item = item,
                scale = (float)NBackConfig.StimSizeScale,
                feedbackTime = NBackConfig.TimingConfig.feedbackLingerDuration
            });
            return currentTrial;
        }

        /// <summary>
        /// The name of the stimulus set's picture of the index.
        /// </summary>
        private string Item(int index)
        {
            // For example, key K with index 3 gives "K_3".
            return NBackConfig.stimulusSetKey + "_" + index;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // Each trial begins after the itiAfterFeedback pause.
            PretrialDoneAfter(trial, NBackConfig.TimingConfig.itiAfterFeedback);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // 1 means collect, 0 means pass, and a negative value means the responder timed out.
            int response = ResponseOutput(trialOutput).SelectedInt;
            // Correct is a collect on a target or a pass on a non-target; a timeout is always
            // wrong. For example, passing on a lure counts as correct.
            bool correct = response >= 0 && (response == 1) == current.isTarget;
            // Read before the algorithm moves, so the result records the level the trial was
            // played at.
            int level = Difficulty.Difficulty;
            errorCount += correct ? 0 : 1;
            collected += correct && response == 1 ? 1 : 0;
            highestDifficulty = Math.Max(highestDifficulty, level);
            if (FixedItems == null)
            {
                // Only the assessment feeds the algorithm; practice and remedial stay at their
                // starting level.
                algorithmContinues = Difficulty.SubmitTrialResult(correct);
                // Changed also updates the watcher's last level, so it runs once per assessment
                // trial whenever a watcher is set. The Continue behavior keeps going.
                if (NBackConfig.DifficultyChange != null && NBackConfig.DifficultyChange.Changed(Difficulty.Difficulty)
                    && NBackConfig.DifficultyChange.DifficultyChangedBehavior == CoreNBackDifficultyChangedBehavior.EndTask)
                {
                    algorithmContinues = false;
                }
            }
            // trialNum is one-based. reactionTime is elapsedTime times 1000, or −1 on a timeout.
            // Practice and remedial always show feedback.
            return new CoreNBackTrialResult
            {
                phase = Phase,
                trialNum = GetTrialIndex() + 1,
                difficulty = level,
                item = current.item,
                isTarget = current.isTarget,
                isLure = current.isLure,
                response = response,
                isCorrect = correct,
                timedOut = response < 0,
                reactionTime = response < 0 ? -1 : ((GeneralTaskResponderOutput)ResponderOutput(trialOutput)).elapsedTime * 1000,
                showFeedback = FixedItems != null || NBackConfig.ShowAssessmentFeedback
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // The result object doubles as the feedback properties, matching the cast in
            // CoreNBackResponseView.
            return (CoreNBackTrialResult)trialResult;
        }

        public override ITaskOutput TaskOutput()
        {
            if (FixedItems != null)
            {
                // Any error, a timeout included, marks the practice as failed.
                return new EFMatTaskOutput { failedPractice = errorCount > 0 };
            }
            return new CoreNBackTaskOutput
            {
                ErrorCount = errorCount,
                CurrentDifficulty = Difficulty.Difficulty,
                HighestDifficulty = highestDifficulty,
                CorrectAndClickedCount = collected
            };
        }

        protected override void FinalizeLoggers()
        {
            ((CoreNBackTrialLogger)TrialLogger).EndTrialLogger();
            // Logged with the start time taken in SetupLoggers. Trials uses the same one-based
            // count as trialNum.
            LogManager.GetBatteryLog().LogJsonObject("CoreNBackSummary", startTime, new JsonObject
            {
                { "Phase", Phase },
                { "Trials", GetTrialIndex() + 1 },
                { "ErrorCount", errorCount },
                { "CorrectAndClickedCount", collected },
                { "HighestDifficulty", highestDifficulty },
                { "CurrentDifficulty", Difficulty.Difficulty }
            });
        }
    }
}
