/*
 * Writes a per-trial JSON log named Back2Trial: a Start event, one Trial event per result, and an
 * End event. Each Trial row joins the current trial's fields from the item configurator with the
 * response, correctness and timing data from the Back2TaskTrialResult. SetConfigurator must be
 * called before the first result. The configurator must also still point at the trial being
 * logged, because its fields are read at log time rather than carried in the result.
 */
using EFMat;
using TaskPattern;
using UnityEngine;
using LightJson;

namespace NewBack2
{
    public class Back2TrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog TrialLog;
        private GeneralPartLog ActionLog;

        private Back2TaskConfig taskConfigurator;
        private Back2ItemConfigurator itemConfigurator;

        public override void BeginTrialLogger()
        {
            string fileName = "Back2Trial";

            // The log is opened with the stage and script context from the base logger and stamped
            // with the epoch time at the start.
            TrialLog = LogManager.CreateGeneralLog(fileName, serializedStageInfo, serializedScriptContext, null, false);
            TrialLog.LogJsonObject(new JsonObject()
            {
                {"Event", "Start"}, 
                {"Time", BGC.Utility.Epoch.Time}
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // Opening the log on demand lets results arrive even if BeginTrialLogger was not
            // called first.
            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            Back2TaskTrialResult result = taskTrialResult as Back2TaskTrialResult; 

            // Hardware times are logged both raw and through CalculateAdjustedInputTime. Reaction
            // times pass a factor of 1 for the software pair and 1000 for the hardware pair,
            // together with the timeout flag.
            TrialLog.LogJsonObject(new JsonObject()
            {
                {"Event", "Trial"},
                {"Cue", itemConfigurator.Trial.cue},
                {"Category", itemConfigurator.Trial.category},
                {"Probe", itemConfigurator.Trial.probe},
                {"Task", itemConfigurator.Trial.task},
                {"ResponseType", itemConfigurator.Trial.responseTyp},
                {"SceneItemMemory", itemConfigurator.Trial.sceneItemMemory},
                {"FaceItemMemory", itemConfigurator.Trial.faceItemMemory},
                {"ResponseLevel", itemConfigurator.Trial.responseLevel},
                {"InputGateSwitch", itemConfigurator.Trial.inputGateSwitch},
                {"OutputGateSwitch", itemConfigurator.Trial.outputGateSwitch},
                {"ResponseSwitch", itemConfigurator.Trial.responseSwitch},
                {"Response", result.response},
                {"CorrectResponse", result.correctResponse},
                {"IsCorrect", result.isCorrect},
                {"TimedOut", result.timedOut},
                {"PresentationTime", result.presentationTime},
                {"ResponseStartTime", result.responseStartTime},
                {"ResponseStartTimeHW", result.responseStartTimeHW},
                {"ResponseStartTimeHWA", GeneralTaskTrialLogger.CalculateAdjustedInputTime(result.responseStartTimeHW)},
                {"ResponseTime", result.responseTime},
                {"ResponseTimeHW", result.responseTimeHW},
                {"ResponseTimeHWA", GeneralTaskTrialLogger.CalculateAdjustedInputTime(result.responseTimeHW)},
                {"ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut, 1d)},
                {"ReactionTimeHW", GeneralTaskTrialLogger.CalculateReactionTime(result.responseStartTimeHW, result.responseTimeHW, result.timedOut, 1000d)},
            });
        }

        public override void EndTrialLogger()
        {
            // Requires the log to exist, so BeginTrialLogger or at least one AddResults must run
            // first.
            TrialLog.LogJsonObject(new JsonObject()
            {
                {"Event", "End"}, 
                {"Time", BGC.Utility.Epoch.Time}
            });
        }

        public void SetConfigurator(Back2ItemConfigurator itemConfig, Back2TaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }
    }
}
