/*
 * Writes the per-trial log for the phase: a Start event, one Trial event per answer, and an End
 * event. The log is opened on the first AddResults. SetItemAndTaskConfigurator must be called
 * before each AddResults, because the Trial entry reads the current item and the dataset's round
 * and trial through them.
 */
using UnityEngine;
using LightJson;
using TaskPattern;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderTrialLogger : GeneralTaskTrialLogger {

        public JsonObject serializedStageInfo;
        private GeneralPartLog TrialLog;
        public string LogName { get {return "CoreKnowledgeBuilder";} }

        private CoreKnowledgeBuilderTaskConfig taskConfigurator;
        private CoreKnowledgeBuilderItemConfigurator itemConfigurator;
        

        private double _startTime = 0;

        /// <summary>
        /// As in the summary logger, 0 means unset, and the current epoch time is returned instead.
        /// </summary>
        public double StartTime { 
            get {
                if(this._startTime != 0) {
                    return this._startTime;
                }else {
                    return BGC.Utility.Epoch.Time;
                }
            }
            set {
                this._startTime = value;
            }
        }

        public void BeginTrialLogger() {
            this.TrialLog = LogManager.CreateGeneralLog(this.LogName, this.serializedStageInfo, null, null, false);
            this.TrialLog.LogJsonObject(new JsonObject{
                {"Event", "Start"},
                {"Time", this.StartTime},
            });
        }
        
        public void SetItemAndTaskConfigurator(CoreKnowledgeBuilderItemConfigurator itemConfig, CoreKnowledgeBuilderTaskConfig taskConfig) {
            itemConfigurator = itemConfig;
            taskConfigurator = taskConfig;
        }

        /// <summary>
        /// A selectedInt of -1 marks a timeout and is logged as "Timed Out" instead of indexing the
        /// choices. ReactionTime is response time minus presentation time, so 12.5 - 10.0 gives
        /// 2.5; it is -1 on a timeout.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
                if(this.TrialLog == null) {
                    this.BeginTrialLogger();
                }
                CoreKnowledgeBuilderTaskTrialResult taskResult = taskTrialResult as CoreKnowledgeBuilderTaskTrialResult;

                this.TrialLog.LogJsonObject(new JsonObject{
                    {"Event", "Trial"},
                    {"TotalTrialCount", taskResult.trialNum},
                    {"RoundNumber", taskConfigurator.dataset.Round},
                    {"TrialNumber", taskConfigurator.dataset.Trial},
                    {"QuestionIndex", itemConfigurator.Trial.questionIndex},
                    {"QuestionDifficulty", itemConfigurator.Trial.difficulty},
                    {"Topic", itemConfigurator.Trial.promptTopic},
                    {"QuestionText", itemConfigurator.Trial.promptText},
                    {"Selected", taskResult.selectedInt},
                    {"SelectedText", taskResult.selectedInt == -1? "Timed Out" : itemConfigurator.Trial.responseChoices[taskResult.selectedInt].choiceText},
                    {"CorrectResponse", itemConfigurator.Trial.correctChoice},
                    {"CorrectText", itemConfigurator.Trial.responseChoices[itemConfigurator.Trial.correctChoice].choiceText},
                    {"IsCorrect", taskResult.isCorrect},
                    {"PresentationTime", taskResult.presentationTime},
                    {"ResponseTime", taskResult.responseTime},
                    {"ReactionTime", taskResult.timedOut ? -1 : taskResult.responseTime - taskResult.presentationTime},
                    {"TimedOut", taskResult.timedOut},
            });

        }

        /// <summary>
        /// Expects AddResults to have opened the log; the task skips this call when it has no trial
        /// result.
        /// </summary>
        public void EndTrialLogger() {
            this.TrialLog.LogJsonObject(new JsonObject{
                {"Event", "End"},
                {"Time", BGC.Utility.Epoch.Time},
            });

        }
    }
}
