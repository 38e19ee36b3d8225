/*
 * Writes a general log for the task: a start event, one record per trial and an end event. Each
 * trial record combines the result passed in with the trial the item configurator currently holds.
 * SetItemAndTaskConfigurator must therefore be called first, and the configurator must still point
 * at the trial being logged.
 */
using BGC.Audio;
using BGC.Utility;
using EFMat;
using LightJson;
using LightJson.Serialization;
using TaskPattern;
using UnityEngine;
using NewMuri;
using NewMuri.Core;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog TrialLog;
        private DmccCuedTaskSwitchingItemConfigurator itemConfigurator;
        private DmccCuedTaskSwitchingTaskConfig taskConfigurator;
        
        
        public override void BeginTrialLogger()
        {
            string logName = "DmccCuedTaskSwitching";
            // The log name is fixed here, and the inherited stage info and script context are
            // attached to the log.
            TrialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            TrialLog.LogJsonObject(new JsonObject { { "Event", "Start" }, { "Time", Epoch.Time } });
        }
        
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // Starts the log on first use, so a trial can be logged even if BeginTrialLogger was
            // not called.
            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            DmccCuedTaskSwitchingTaskTrialResult results = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

            // ReactionTime is measured from response start: a start of 10.0 and a response at
            // 10.65 give 0.65, while a timeout writes -1.0 instead.
            double responseTime = results.responseTime;
            TrialLog.LogJsonObject(new JsonObject 
            { 
                { "Event", "Trial" },
                { "Condition", itemConfigurator.Trial.condition},
                { "TrialType", itemConfigurator.Trial.trialType},
                { "Cue", itemConfigurator.Trial.cue},
                { "Probe", itemConfigurator.Trial.probe},
                { "ProbeColor", itemConfigurator.Trial.probeColor},
                { "CorrectResponse", itemConfigurator.Trial.correct},
                { "Response", results.response },
                { "IsCorrect", results.isCorrect },
                { "SwitchTrial", itemConfigurator.Trial.trialSwitch},
                { "PresentationTime", results.presentationTime},
                { "ResponseStartTime", results.responseStartTime},
                { "ResponseTime", responseTime},
                { "ReactionTime", results.timedOut ? -1.0 : responseTime - results.responseStartTime},
                { "TimedOut", results.timedOut}
                
            });
        }
        
        public override void EndTrialLogger()
        {
            // TrialLog exists only after BeginTrialLogger or a first AddResults, so one of them
            // must come first.
            TrialLog.LogJsonObject(new JsonObject { { "Event", "End" }, {"Time", Epoch.Time } });
        }

        public void SetItemAndTaskConfigurator(DmccCuedTaskSwitchingItemConfigurator itemConfig, DmccCuedTaskSwitchingTaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }

        private string CardString(bool isWholeNumber, string numerator, string denominator)
        {
            if (isWholeNumber) 
            {
                return numerator;
            }
            
            return numerator+"/"+denominator;
        }

    }
}
