/*
 * Each public method builds a JSON payload and passes it to Log, which wraps it with the event
 * name and the current epoch time into one object on the general log. That log is created in the
 * constructor from the serialized stage info and script context. The session id is read once. The
 * start and end events report only that id and whether the saved state marks that session
 * completed. The step and feedback events copy the names, shown texts and flags of their data.
 */
using System.Collections.Generic;
using System.Linq;
using ADHD.Progression.UI;
using BGC.Scripting;
using BGC.Utility;
using LightJson;
using SOM.Core;
using Stimuli;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// Writes the "AdhdProgression" log of one run of a progression session: its start with the
    /// steps already done, each step started, each stage's feedback, the session feedback and the
    /// end.
    /// </summary>
    public class AdhdProgressionLogger
    {
        private readonly GeneralPartLog log;
        private readonly string sessionId;

        public AdhdProgressionLogger(ProgressionSubBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext)
        {
            log = LogManager.CreateGeneralLog("AdhdProgression", stageInfo.Serialize(), scriptContext.Serialize());
            // With controller properties of another type, or none, the cast yields null and
            // sessionId stays null, so the start and end events carry a null session.
            var properties = stageInfo.ProgressionControllerProperties as AdhdProgressionControllerProperties;
            sessionId = properties?.ProgressionSessionId;
        }

        public void LogSessionStarting(ProgressionSavedState savedState) => Log("SessionStarting", StepsDone(savedState));

        public void LogStartStep(ProgressionScheme.Step step) => Log("StartStep", new JsonObject
        {
            { "Name", step.name },
            { "SubbatteryStageName", step.subbatteryStageName },
            { "SubbatteryStageIndex", step.subbatteryStageIndex }
        });

        public void LogFeedback(ProgressionFeedbackData data) => Log("Feedback", new JsonObject
        {
            { "Game", data.game.ToString() },
            { "Items", data.itemsValueText },
            { "Score", data.scoreValueText },
            { "Failed", data.taskFailed },
            { "Repeating", data.repeatingTask }
        });

        /// <summary>
        /// Runs is the number of outputs gathered so far for that game, logged beside the runs its
        /// steps expect. The cast makes each element a JsonValue for the array.
        /// </summary>
        public void LogSessionFeedback(List<ProgressionFeedbackCumulativeData> data) =>
            Log("SessionFeedback", new JsonArray(data.Select(x => (JsonValue)new JsonObject
            {
                { "Game", x.game.ToString() },
                { "Items", x.itemsValueText },
                { "Score", x.scoreValueText },
                { "Runs", x.taskOutputs.Count },
                { "ExpectedRuns", x.totalNumExpectedRuns }
            })));

        public void LogEnd(ProgressionSavedState savedState) => Log("End", StepsDone(savedState));

        private JsonValue StepsDone(ProgressionSavedState savedState)
        {
            return new JsonObject
            {
                { "Session", sessionId },
                { "Completed", savedState.IsSessionCompleted(sessionId) }
            };
        }

        private void Log(string eventName, JsonValue data)
        {
            // Example: LogStartStep writes {"Event":"StartStep","Time":<epoch
            // seconds>,"Data":{"Name":…,"SubbatteryStageName":…,"SubbatteryStageIndex":…}}.
            log.LogJsonObject(new JsonObject { { "Event", eventName }, { "Time", Epoch.Time }, { "Data", data } });
        }
    }
}
