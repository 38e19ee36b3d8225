/*
 * Writes Go/No-Go results to logs. The summary logger writes one battery-log JSON object of
 * accumulator totals and script parameters when Finalize runs. The trial logger writes Start,
 * per-trial, Abort and End entries to a general log. It opens that log lazily on the first
 * AddResults or AddAbortRequest, and reads the current trial through ItemConfigurator, which must
 * be assigned before results arrive. EndTrialLogger writes to the log without opening it, so one
 * of the other two calls must come first.
 */
using _Tasks._EFMat.Shared.GTP;
using BGC.Scripting;
using BGC.Utility;
using Stimuli;
using TaskPattern;
using LightJson;
using System.Linq;

namespace GoNoGo {
    public class GoNoGoTaskSummaryLogger : GeneralTaskSummaryLogger {
        private GeneralTaskSummaryLogger _summaryLog;
        private GoNoGoTaskStageInfo _stageInfo;
        private GlobalRuntimeContext _scriptContext;
        private GoNoGoTaskConfig _taskConfig;
        private double _startTime;

        public GoNoGoTaskSummaryLogger(GoNoGoTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext, GoNoGoTaskConfig taskConfig) {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
            // Captured at construction, this becomes the time stamp of the summary entry written
            // later by Finalize.
            _startTime = Epoch.Time;
            _taskConfig = taskConfig;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput) {
            var otpt = GtpHelper.CastToConcreteType<GoNoGoTaskAccumulatorOutput>(accumulatorOutput);
            // Nothing is logged when the cast result is null.
            if (otpt == null) return;

            // TotalTrials reports only the collectible trial count. Navigation trials appear only
            // in the two nav counts.
            JsonObject jsonObject = new JsonObject {
                ["TotalTrials"] = otpt.TotalCollectibleTrials,
                ["Hits"] = otpt.TotalHits,
                ["Misses"] = otpt.TotalMisses,
                ["FalseAlarms"] = otpt.TotalFalseAlarms,
                ["CorrectRejections"] = otpt.TotalCorrectRejections,
                ["TotalCorrectNavs"] = otpt.TotalCorrectNavs,
                ["TotalIncorrectNavs"] = otpt.TotalIncorrectNavs,
                ["TotalAccuracy"] = otpt.TotalAccuracy,
                ["HitAverageReactionTime"] = otpt.AverageHitResponseTimeMS,
                ["HitMedianReactionTime"] = otpt.MedianHitResponseTimesMS,
                ["Parameters"] = _scriptContext.Serialize()
            };

            // The same logger serves both task kinds: SimpleRTTaskParameters selects the "BasicRT"
            // log name, and anything else selects "GoNoGo".
            string batteryLogName = _taskConfig.TaskParameters is SimpleRTTaskParameters ? "BasicRT" : "GoNoGo";
            LogManager.GetBatteryLog().LogJsonObject(batteryLogName, _startTime, jsonObject);
        }
    }

    public class GoNoGoTaskTrialLogger : GeneralTaskTrialLogger {
        protected GeneralPartLog trialLog;
        protected GoNoGoTaskStageInfo stageInfo;
        protected GlobalRuntimeContext scriptContext;
        /// <summary>
        /// Public and assigned from outside. AddResults reads its CurrentTrial, so it must still
        /// point at the trial whose result is being logged.
        /// </summary>
        public GoNoGoTaskItemConfigurator ItemConfigurator;

        public GoNoGoTaskTrialLogger(GoNoGoTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) {
            this.stageInfo = stageInfo;
            this.scriptContext = scriptContext;
        }

        // Unfortunatley due to the way the task pattern works, we can't really control
        // when this class is constructed.
        private void BeginTrialLogger() {
            // The stage info and script context are serialized into the log header, and a Start
            // event with the current epoch time follows.
            trialLog = LogManager.CreateGeneralLog(
                "GoNoGoTrial",
                stageInfo.Serialize(),
                scriptContext.Serialize());
            trialLog.LogJsonObject(new JsonObject {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            var result = (GoNoGoTaskTrialResult)taskTrialResult;

            if (trialLog == null)
                BeginTrialLogger();

            JsonObject jsonResult = new JsonObject {
                {"Trial", result.TrialNumber}
            };

            if (result.EvaluatorOutput.HasCollectibleResponse) {
                jsonResult.Add("CollectibleTrial", ItemConfigurator.CurrentTrial.ToJson(false));
                jsonResult.Add("CollectibleResponse", GetCollectibleResponseLogEntry(result));
            }

            if (result.EvaluatorOutput.HasNavResponse) {
                // The navigation stimulus is chosen by the response's Index in the current trial's
                // shared nav stimuli list.
                GoNoGoNavigationStimulus navStimulus = ItemConfigurator.CurrentTrial.SharedNavStimuli[result.navResponse.Index];
                jsonResult.Add("NavTrial", navStimulus.ToJson());
                jsonResult.Add("NavResponse", GetNavResponseLogEntry(result));
            }

            jsonResult.Add("Time", Epoch.Time);

            trialLog.LogJsonObject(jsonResult);
        }

        private JsonObject GetCollectibleResponseLogEntry(GoNoGoTaskTrialResult result) {
            // Returns null when there is no collectible response, although AddResults only calls
            // it when one exists.
            if (!result.EvaluatorOutput.HasCollectibleResponse) return null;

            // A negative response epoch marks a timeout. Both the response epoch and the reaction
            // time are then written as -1; otherwise the reaction time is the response epoch minus
            // the appear epoch.
            bool timedOut = result.collectibleResponse.ResponseTimeEpoch < 0;
            JsonObject obj = new JsonObject();
            obj.Add("TimedOut", timedOut);
            obj.Add("AppearTimeEpoch", result.collectibleResponse.AppearTimeEpoch);
            obj.Add("ResponseTimeEpoch", timedOut ? -1 : result.collectibleResponse.ResponseTimeEpoch);
            obj.Add("ReactionTimeMS", timedOut ? -1 : result.collectibleResponse.ResponseTimeEpoch - result.collectibleResponse.AppearTimeEpoch);
            obj.Add("IsCorrect", result.EvaluatorOutput.CollectibleCorrect);
            return obj;
        }

        private JsonObject GetNavResponseLogEntry(GoNoGoTaskTrialResult result) {
            if (!result.EvaluatorOutput.HasNavResponse) return null;

            GoNoGoNavResponse navResponse = result.navResponse;
            bool timedOut = result.navResponse.ResponseTimeEpoch < 0;
            JsonObject obj = new JsonObject();
            obj.Add("Index", navResponse.Index);
            obj.Add("TimedOut", timedOut);
            // Directions are written by their enum names.
            obj.Add("Directions", new JsonArray(navResponse.Directions.Select(x => new JsonValue(x.ToString()))));
            obj.Add("AppearTimeEpoch", result.navResponse.AppearTimeEpoch);
            obj.Add("ResponseTimeEpoch", timedOut ? -1 : result.navResponse.ResponseTimeEpoch);
            obj.Add("ReactionTimeMS", timedOut ? -1 : result.navResponse.ResponseTimeEpoch - result.navResponse.AppearTimeEpoch);
            obj.Add("IsCorrect", result.EvaluatorOutput.NavCorrect);
            return obj;
        }

        public override void AddAbortRequest(AbortRequest request) {
            if (trialLog == null)
                BeginTrialLogger();

            trialLog.LogJsonObject(new JsonObject {
                { "Event", "Abort" },
                { "Type", request.requestType.ToString() },
                { "Reason", request.reason },
                { "Time", Epoch.Time },
            });
        }

        /// <summary>
        /// Writes through trialLog directly, so the log must already be open from an earlier
        /// AddResults or AddAbortRequest.
        /// </summary>
        public void EndTrialLogger() {
            trialLog.LogJsonObject(new JsonObject {
                { "Event", "End" },
                { "Time", Epoch.Time }
            });
        }
    }
}
