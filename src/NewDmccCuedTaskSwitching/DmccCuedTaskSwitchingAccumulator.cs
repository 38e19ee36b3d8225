/*
 * Tallies each trial result into this task's output object, which holds correct, incorrect and
 * no-response counts plus a trial total. AddResults creates that object on first use and then
 * calls DoAddResults, which reads the result as this task's trial result type. Output returns the
 * same object for the summary logger.
 */
using NewMuri.Core;
using NewMuri;
using System;
using UnityEngine;
using Newtonsoft.Json;
using TaskPattern;
using Object = UnityEngine.Object;
using LightJson;
using EFMat;

namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingAccumulator : EFMatAccumulator
  {
    private DmccCuedTaskSwitchingTaskConfig _taskConfig;
    private DmccCuedTaskSwitchingAccumulatorOutput _output =>
      AccumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput;
    private double totalAbsoluteError = 0;
    private double totalAverageDifference = 0;

    public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      // The output object is created only on the first trial, so later calls keep adding to the
      // same counts.
      if (AccumulatorOutput == null)
        AccumulatorOutput = CreateOutputObject();

      DoAddResults(taskTrialResult, trialOutput);
    }

    protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      var trialResult = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

      _output.totalTrials++;

      // A timed-out trial counts only as no response, never as correct or incorrect, so
      // totalTrials equals the three counts summed; for example correct, wrong, timed-out gives 1,
      // 1, 1 and a total of 3.
      _output.totalCorrect = trialResult.timedOut ? _output.totalCorrect :
        trialResult.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;

      _output.totalIncorrect = trialResult.timedOut ? _output.totalIncorrect :
        !trialResult.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;

      _output.totalNoResponse = trialResult.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
    }

    protected override EFMatAccumulatorOutput CreateOutputObject()
    {
      return new DmccCuedTaskSwitchingAccumulatorOutput();
    }

    public override ITaskAccumulatorOutput Output()
    {
      return _output;
    }

    public void SetTaskConfig(DmccCuedTaskSwitchingTaskConfig taskConfig)
    {
      _taskConfig = taskConfig;
    }
  }
}
