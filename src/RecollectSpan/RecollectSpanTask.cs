using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Utility;
using CoreSpan;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace RecollectSpan
{
    /// <summary>
    /// One span phase. A trial shows a letter–digit sequence item by item, then offers its items
    /// (with distractors when the stage asks for them) to be tapped back in the order shown, with
    /// at most the stage's number of backspaces and within the answer time; it is right when the
    /// whole sequence comes back. Practice and remedial run their fixed sequences; the assessment
    /// runs at the difficulty algorithm's level (the sequence length) until the algorithm ends it.
    /// Trials are logged to "RecollectSpanTrial", the phase's summary to the battery log.
    /// </summary>
    public class RecollectSpanTask : GeneralTask
    {
        public const string Pool = "123456789BCDFGHJKLMNPQRSTVWXZ";

        public string Phase;
        public List<string> FixedSequences;

        private CoreSpanSequences sequences;
        private bool algorithmContinues;
        private int errorCount, itemsCollected, highestDifficulty;
        private double startTime;
        private string sequence;

        private RecollectSpanTaskConfig SpanConfig => (RecollectSpanTaskConfig)Config;
        private IAdaptiveDifficultyAlgorithm Difficulty => SpanConfig.difficultyAlgorithm;

        /// <summary>
        /// The sequences of a comma-separated list ("7F3, G5D2"); none for an empty one.
        /// </summary>
        public static List<string> ParseSequences(string list)
        {
            return (list ?? "").Split(',').Select(s => s.Trim().ToUpperInvariant()).Where(s => s.Length > 0).ToList();
        }

        public override void Begin(Action<ITask> taskDone)
        {
            errorCount = itemsCollected = highestDifficulty = 0;
            algorithmContinues = true;
            if (FixedSequences == null)
            {
                // A starting difficulty of 1 or more was handed in by the bootstrapper, which started the algorithm at it.
                if (SpanConfig.startingDifficulty <= 0)
                {
                    Difficulty.Initialize();
                }
                (Difficulty as ISerializableAdaptiveDifficultyAlgorithm)?.DeserializeState(SpanConfig.serializedAlgorithmState, true);
                SpanConfig.sequencesType?.Initialize();
                List<List<string>> lists = SpanConfig.sequencesType?.Sequences;
                sequences = lists != null && lists.Any(list => list != null) ? new CoreSpanSequences(lists) : null;
            }
            base.Begin(taskDone);
        }

        protected override void SetupLoggers()
        {
            startTime = Epoch.Time;
            var logger = (RecollectSpanTrialLogger)TrialLogger;
            logger.logName = "RecollectSpanTrial";
            logger.startTime = startTime;
            logger.serializedStageInfo = SpanConfig.LoggingMeta?.serializedBatteryStageInfo;
            logger.serializedScriptContext = SpanConfig.LoggingMeta?.serializedScriptingContext;
            logger.BeginTrialLogger();
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            if (FixedSequences != null)
            {
                sequence = index < FixedSequences.Count ? FixedSequences[index] : null;
            }
            else
            {
                sequence = algorithmContinues ? Sequence(Difficulty.Difficulty) : null;
            }
            if (sequence == null)
            {
                return null;
            }

            RecollectSpanTimingConfig timing = SpanConfig.TimingConfig;
            var viewConfig = new RecollectSpanViewConfig
            {
                sequence = sequence,
                offered = Offered(sequence),
                timing = timing,
                backSpaceLimit = SpanConfig.backSpaceLimit,
                responseTimeLimit = SpanConfig.useComplex && timing.useComplexTimeLimit
                    ? timing.complexTimeLimit
                    : timing.baseResponseTimeLimit + timing.additionalTimeForEachItem * sequence.Length
            };
            currentTrial.StimulusView()?.SetConfig(viewConfig);
            currentTrial.ResponseView()?.SetConfig(viewConfig);
            return currentTrial;
        }

        /// <summary>
        /// A sequence of the length: one of the stage's sequences of that length, else distinct
        /// letters and digits drawn at random.
        /// </summary>
        private string Sequence(int length)
        {
            if (sequences != null && length < SpanConfig.sequencesType.Sequences.Count && SpanConfig.sequencesType.Sequences[length]?.Count > 0)
            {
                return sequences.Pop(length);
            }
            return new string(Pool.OrderBy(_ => UnityEngine.Random.value).Take(Math.Max(1, length)).ToArray());
        }

        /// <summary>
        /// The items offered for the answer: those of the sequence and, with distractors on, between
        /// the minimum and the maximum (its base plus its share of the length) others; digits
        /// first, then letters.
        /// </summary>
        private string[] Offered(string shown)
        {
            int distractors = 0;
            if (SpanConfig.useDistractors)
            {
                int max = Math.Max(SpanConfig.minDistractors, SpanConfig.maxDistractorsBase + (int)(SpanConfig.maxDistractorsRatio * shown.Length));
                distractors = UnityEngine.Random.Range(SpanConfig.minDistractors, max + 1);
            }
            return shown.Distinct()
                .Concat(Pool.Except(shown).OrderBy(_ => UnityEngine.Random.value).Take(distractors))
                .OrderBy(c => c).Select(c => c.ToString()).ToArray();
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            PretrialDoneAfter(trial, SpanConfig.TimingConfig.feedbackLingerDuration);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (RecollectSpanResponseOutput)ResponseOutput(trialOutput);
            string response = output.response;
            bool correct = !output.timedOut && response == sequence;
            int level = FixedSequences == null ? Difficulty.Difficulty : sequence.Length;
            int items = Enumerable.Range(0, Math.Min(response.Length, sequence.Length)).Count(i => response[i] == sequence[i]);
            errorCount += correct ? 0 : 1;
            itemsCollected += items;
            highestDifficulty = Math.Max(highestDifficulty, level);
            if (FixedSequences == null)
            {
                algorithmContinues = Difficulty.SubmitTrialResult(correct);
            }
            return new RecollectSpanTrialResult
            {
                phase = Phase,
                trialNum = GetTrialIndex() + 1,
                difficulty = level,
                sequence = sequence,
                response = response,
                backspaces = output.backspaces,
                itemsCollected = items,
                isCorrect = correct,
                timedOut = output.timedOut,
                reactionTime = output.timedOut ? -1 : ((GeneralTaskResponderOutput)ResponderOutput(trialOutput)).elapsedTime * 1000
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return (RecollectSpanTrialResult)trialResult;
        }

        public override ITaskOutput TaskOutput()
        {
            if (FixedSequences != null)
            {
                return new EFMatTaskOutput { failedPractice = SpanConfig.usingRemedial && errorCount >= SpanConfig.practiceErrorsForRemedial };
            }
            return new RecollectSpanTaskOutput
            {
                ErrorCount = errorCount,
                CurrentDifficulty = Difficulty.Difficulty,
                HighestDifficulty = highestDifficulty,
                ItemsCollected = itemsCollected
            };
        }

        protected override void FinalizeLoggers()
        {
            ((RecollectSpanTrialLogger)TrialLogger).EndTrialLogger();
            LogManager.GetBatteryLog().LogJsonObject("RecollectSpanSummary", startTime, new JsonObject
            {
                { "Phase", Phase },
                { "Trials", GetTrialIndex() + 1 },
                { "ErrorCount", errorCount },
                { "ItemsCollected", itemsCollected },
                { "HighestDifficulty", highestDifficulty },
                { "CurrentDifficulty", FixedSequences == null ? Difficulty.Difficulty : highestDifficulty }
            });
        }
    }
}
