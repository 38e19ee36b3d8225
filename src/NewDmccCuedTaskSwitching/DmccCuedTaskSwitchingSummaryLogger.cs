/*
 * At the end of the task, writes one JSON record to the battery log. The record holds the script
 * parameters, the accumulated trial counts, the start time, and the current epoch time as the end
 * time.
 */
using System;
using BGC.Utility;
using UnityEngine;
using Object = UnityEngine.Object;
using LightJson;
using EFMat;

namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingSummaryLogger : EFMatSummaryLogger
  {
    public override void Finalize(TaskPattern.ITaskAccumulatorOutput accumulatorOutput)
    {
      // The counts can be read only if the accumulator output is this task's output type.
      var output = accumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput;
      var batteryLog = LogManager.GetBatteryLog();
      batteryLog.LogJsonObject(logName, startTime, new JsonObject
      {
        {"Parameters", serializedScriptContext},
        {"TotalTrials", output.totalTrials},
        {"NumCorrect", output.totalCorrect},
        {"NumIncorrect", output.totalIncorrect},
        {"NoResponse", output.totalNoResponse},
        {"StartTime", startTime},
        {"EndTime", Epoch.Time}
      });
    }
  }
}
