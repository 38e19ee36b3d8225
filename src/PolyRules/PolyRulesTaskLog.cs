/*
 * Collects per-trial results into running totals and a reaction-time list, writes one summary
 * record and logs each trial as a JSON event. AddResults fills the accumulator, and Output hands
 * it to the summary logger's Finalize. The trial logger writes to its own part log: it opens the
 * log lazily with a Start event, adds Trial and Abort events, and ends with EndTrialLogger. Its
 * trial data comes from ItemConfigurator, so it reflects whatever UpdateConfiguration last loaded.
 */
using System.Collections.Generic;
using System.Linq;
using _Tasks._EFMat.Shared.GTP;
using BGC.Scripting;
using BGC.Utility;
using Stimuli;
using TaskPattern;
using LightJson;

namespace PolyRules
{
    public class PolyRulesTaskAccumulatorOutput : ITaskAccumulatorOutput
    {
        public int TotalCorrect { get; set; }
        public int TotalIncorrect { get; set; }
        public int TotalTimeouts { get; set; }
        public int TotalTrials { get; set; }
        /// <summary>
        /// Gets one entry per AddResults call, so its count equals TotalTrials.
        /// </summary>
        public List<double> ReactionTimes { get; set; } = new List<double>();

        public double CalculateAverageReactionTime()
        {
            // Average throws on an empty list. Through Finalize that cannot happen, because the
            // output object only exists after the first AddResults call.
            return ReactionTimes.Average();
        }
    }

    public class PolyRulesTaskAccumulator : GeneralTaskAccumulator
    {
        private PolyRulesTaskAccumulatorOutput accumulatorOutput;

        /// <summary>
        /// Value recorded for timed-out trials in place of a measured time; stays 0 unless
        /// SetTimedOutReactionTime is called.
        /// </summary>
        private double timedOutReactionTime;

        public void SetTimedOutReactionTime(double t)
        {
            timedOutReactionTime = t;
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var trialResult = taskTrialResult.CastToConcreteType<PolyRulesTaskTrialResult>();

            // Created on the first result, so Output returns null until then.
            if (accumulatorOutput == null)
            {
                accumulatorOutput = new PolyRulesTaskAccumulatorOutput();
            }

            accumulatorOutput.TotalTrials++;
            // TotalCorrect plus TotalIncorrect always equals TotalTrials. Timeouts are counted in
            // addition, so a timed-out trial also lands in one of those two tallies.
            if (trialResult.isCorrect)
            {
                accumulatorOutput.TotalCorrect++;
            }

            if (!trialResult.isCorrect)
            {
                accumulatorOutput.TotalIncorrect++;
            }
            
            if (trialResult.timedOut)
            {
                accumulatorOutput.TotalTimeouts++;
            }

            if (!trialResult.timedOut)
            {
                // Hardware timestamps are used when responseTimeHW is positive, with the same
                // 1000.0 argument the trial logger passes for them; otherwise software times are
                // used with 1.0. The flag is false because timeouts take the other branch.
                var reactionTime = trialResult.responseTimeHW > 0
                    ? GeneralTaskTrialLogger.CalculateReactionTime(
                        trialResult.responseStartTimeHW, trialResult.responseTimeHW,
                        false, 1000.0)
                    : GeneralTaskTrialLogger.CalculateReactionTime(
                        trialResult.responseStartTime, trialResult.responseTime,
                        false, 1.0);
                accumulatorOutput.ReactionTimes.Add(reactionTime);
            }
            else
            {
                // Timeouts enter the average at this fixed value: with responses of 500 and 700
                // and one timeout at 15000, the average is (500 + 700 + 15000) / 3 = 5400.
                accumulatorOutput.ReactionTimes.Add(timedOutReactionTime);
            }
        }

        public override ITaskAccumulatorOutput Output()
        {
            return accumulatorOutput;
        }
    }

    public class PolyRulesTaskSummaryLogger : GeneralTaskSummaryLogger
    {
        private GeneralTaskSummaryLogger _summaryLog;

        private readonly PolyRulesTaskStageInfo _stageInfo;
        private readonly GlobalRuntimeContext _scriptContext;
        /// <summary>
        /// Captured when the logger is constructed and used as the summary record's time.
        /// </summary>
        private readonly double _startTime = Epoch.Time;

        public PolyRulesTaskSummaryLogger(PolyRulesTaskStageInfo stageInfo,
            AssessmentInfo assessmentInfo,
            GlobalRuntimeContext scriptContext)
        {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            if (accumulatorOutput == null)
            {
                // A null output means no trial was added, so no summary is written.
                return;
            }

            var output = accumulatorOutput.CastToConcreteType<PolyRulesTaskAccumulatorOutput>();

            // Besides the tallies, the summary carries the average reaction time and the
            // serialized script context.
            var summary = new JsonObject
            {
                ["TotalTrials"] = output.TotalTrials,
                ["TotalCorrect"] = output.TotalCorrect,
                ["TotalIncorrect"] = output.TotalIncorrect,
                ["TotalTimeouts"] = output.TotalTimeouts,
                ["AverageReactionTime"] = output.CalculateAverageReactionTime(),
                ["Parameters"] = _scriptContext.Serialize()
            };

            const string partLogName = "PolyRulesSummary";
            LogManager.GetBatteryLog().LogJsonObject(partLogName, _startTime, summary);
        }
    }

    public sealed class PolyRulesTaskTrialLogger : GeneralTaskTrialLogger
    {
        private GeneralPartLog _trialLog;
        private readonly PolyRulesTaskStageInfo _stageInfo;
        private readonly GlobalRuntimeContext _scriptContext;
        /// <summary>
        /// Must be assigned before AddResults, which reads its CurrentTrial.
        /// </summary>
        public PolyRulesTaskItemConfigurator ItemConfigurator;


        public PolyRulesTaskTrialLogger(PolyRulesTaskStageInfo stageInfo,
            AssessmentInfo assessmentInfo,
            GlobalRuntimeContext scriptContext)
        {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
        }

        private void BeginTrialLogger()
        {
            const string partLogName = "PolyRulesTrial";
            // The log is created with the serialized stage info and script context, and its first
            // entry is a Start event.
            _trialLog = LogManager.CreateGeneralLog(partLogName, _stageInfo.Serialize(), _scriptContext.Serialize(), new JsonObject(), false);
            _trialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Start"},
                {"Time", Epoch.Time}
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The direct cast throws InvalidCastException for any other result type.
            var trialResult = (PolyRulesTaskTrialResult)taskTrialResult;

            // The first result or abort opens the log, so a Start event always comes before them.
            if (_trialLog == null) BeginTrialLogger();

            // Logs both software and hardware reaction times, passing 1000.0 for the hardware
            // pair, plus hardware times adjusted by CalculateAdjustedInputTime.
            _trialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Trial"},
                {"TrialData", ItemConfigurator.CurrentTrial.ToJson()},
                {"Response", trialResult.response},
                {"CorrectResponse", trialResult.correctResponse},
                {"IsCorrect", trialResult.isCorrect},
                {"TimedOut", trialResult.timedOut},
                {"PresentationTime", trialResult.presentationTime},
                {"ResponseStartTime", trialResult.responseStartTime},
                {"ResponseStartTimeHW", trialResult.responseStartTimeHW},
                {"ResponseStartTimeHWA", CalculateAdjustedInputTime(trialResult.responseStartTimeHW)},
                {"ResponseTime", trialResult.responseTime},
                {"ResponseTimeHW", trialResult.responseTimeHW},
                {"ResponseTimeHWA", CalculateAdjustedInputTime(trialResult.responseTimeHW)},
                {"ReactionTime", CalculateReactionTime(trialResult.responseStartTime, trialResult.responseTime, trialResult.timedOut)},
                {"ReactionTimeHW", CalculateReactionTime(trialResult.responseStartTimeHW, trialResult.responseTimeHW, trialResult.timedOut, 1000.0)},
            });
        }

        public override void AddAbortRequest(AbortRequest request)
        {
            if (_trialLog == null) BeginTrialLogger();

            _trialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Abort"},
                {"Type", request.requestType.ToString()},
                {"Reason", request.reason},
                {"Time", Epoch.Time}
            });
        }

        public void EndTrialLogger()
        {
            // Relies on AddResults or AddAbortRequest having run first, since only they open
            // _trialLog.
            _trialLog.LogJsonObject(new JsonObject
            {
                {"Event", "End"},
                {"Time", Epoch.Time}
            });
        }
    }
}
