using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Scored cued task switching block. Each trial comes from the item configurator and runs
  /// through the trial sequence controller (ITI, cue, delay, probe, response); the answer (1 or 2,
  /// 0 on a timeout) is correct when it equals the item's correct value. Each trial, with whether
  /// it is a switch trial, is written to the "NewDmccCuedTaskSwitching" general log and the counts
  /// to the battery log when the block ends.
  /// </summary>
  public class DmccCuedTaskSwitchingTask : CoreTask
  {
    protected DmccCuedTaskSwitchingItemConfigurator _itemConfigurator =>
      ItemConfigurator as DmccCuedTaskSwitchingItemConfigurator;
    protected DmccCuedTaskSwitchingTaskConfig _taskConfig => Config as DmccCuedTaskSwitchingTaskConfig;

    protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
    {
      var output = (SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput);
      SequenceResponse<int> response = output.Response;
      // A timeout is scored as a response of 0, whatever value the step left behind.
      int selected = response.TimedOut ? 0 : response.Value;
      return new DmccCuedTaskSwitchingTaskTrialResult
      {
        presentationTime = EFMatNonITIPresentationTime,
        responseStartTime = response.StartTime,
        responseStartTimeHW = response.StartTimeHardware,
        responseTime = response.ResponseTime,
        responseTimeHW = response.ResponseTimeHardware,
        response = selected,
        isCorrect = _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selected),
        timedOut = response.TimedOut
      };
    }

    protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput,
      ITaskTrialResult trialResult)
    {
      var result = trialResult as DmccCuedTaskSwitchingTaskTrialResult;
      return new DmccCuedTaskSwitchingFeedbackProperties
      {
        isCorrect = result.isCorrect,
        isTimeout = result.timedOut,
        timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig
      };
    }

    /// <summary>
    /// Returns null, ending the block, once the dataset has no trial at the sequence index;
    /// otherwise the same trial object with this item's trial and view configs.
    /// </summary>
    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
    {
      _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
      {
        trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
        trialOutput = TrialOutput,
        trialResult = TrialResult
      });

      if (!_itemConfigurator.HasItemConfig)
      {
        return null;
      }

      currentTrial.Configure(NextTrialConfig());
      currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
      currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
      return currentTrial;
    }

    protected virtual DmccCuedTaskSwitchingTaskTrialConfig NextTrialConfig()
    {
      return new DmccCuedTaskSwitchingTaskTrialConfig
      {
        timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig,
        CorrectResponse = _itemConfigurator.TrialConfig.correct,
        CorrectTimeOut = _itemConfigurator.TrialConfig.correct <= 0
      };
    }

    protected virtual DmccCuedTaskSwitchingStimulusViewConfig NextStimulusViewConfig()
    {
      return new DmccCuedTaskSwitchingStimulusViewConfig
      {
        itemConfig = _itemConfigurator.StimConfig
      };
    }

    /// <summary>
    /// Without a keyboard config the buttons answer by tap only.
    /// </summary>
    protected virtual DmccCuedTaskSwitchingResponseViewConfig NextResponseViewConfig()
    {
      return new DmccCuedTaskSwitchingResponseViewConfig
      {
        itemConfig = _itemConfigurator.ResponseConfig,
        keyboardInputConfig = _taskConfig.KeyboardConfig ?? new GeneralTaskResponseKeyboardInputConfig()
      };
    }

    /// <summary>
    /// Log names and start times are always set; the stage info and script context only when
    /// the config carries a PartLoggingMeta.
    /// </summary>
    protected override void SetupLoggers()
    {
      SetupEFMatLoggers("NewDmccCuedTaskSwitching", "NewDmccCuedTaskSwitching", _taskConfig?.LoggingMeta);
    }

    /// <summary>
    /// The trial logger reads the trial from the item configurator, so it is handed over before
    /// each result.
    /// </summary>
    protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
    {
      ((DmccCuedTaskSwitchingTrialLogger)TrialLogger).SetItemAndTaskConfigurator(_itemConfigurator, _taskConfig);
      TrialLogger.AddResults(TrialResult, trialOutput);
    }

    protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      ((DmccCuedTaskSwitchingAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
      TaskAccumulator.AddResults(taskTrialResult, trialOutput);
    }

    /// <summary>
    /// A block that ran no trial opened no log and has nothing to sum up, so it writes nothing.
    /// </summary>
    protected override void FinalizeLoggers()
    {
      FinalizeEFMatLoggers();
    }
  }
}
