/*
 * Writes one summary record for the phase to the battery log under "CoreKnowledgeBuilder": the
 * script parameters, the accumulator's trial counts, and the start and end times as epoch values.
 */
using UnityEngine;
using LightJson;
using TaskPattern;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderSummaryLogger : GeneralTaskSummaryLogger {

        public JsonObject serializedScriptContext;

        public string LogName {get {return "CoreKnowledgeBuilder"; } }

        private double _startTime = 0;

        /// <summary>
        /// Returns the set start time, or the current epoch time while none is set; 0 counts as
        /// unset, so setting 0 has no effect.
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

        /// <summary>
        /// Expects a CoreKnowledgeBuilderAccumulatorOutput, which exists only after a trial was
        /// added; the task skips this call when it has no trial result.
        /// </summary>
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput) {
                CoreKnowledgeBuilderAccumulatorOutput output = accumulatorOutput as CoreKnowledgeBuilderAccumulatorOutput;
                LogManager.GetBatteryLog().LogJsonObject(LogName, StartTime, new JsonObject{
                    {"Parameters", this.serializedScriptContext},
                    {"TotalTrials", output.totalTrials},
                    {"NumCorrect", output.totalCorrect},
                    {"NumIncorrect", output.totalIncorrect},
                    {"NoResponse", output.totalNoResponse},
                    {"StartTime", this.StartTime},
                    {"EndTime", BGC.Utility.Epoch.Time},
                });

        }
    }
}
