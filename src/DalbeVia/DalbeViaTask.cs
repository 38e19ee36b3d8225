/*
 * Runs the trial loop. NextTrial advances the item configurator, stops the run when no item is
 * left, and gives fresh configs to both views. EvaluateTrial builds a DalbeViaTaskTrialResult from
 * the responder and response outputs and scores it with the dataset evaluator. Each result then
 * feeds the feedback properties, the trial logger and the accumulator. FinalizeLoggers closes the
 * trial log and writes the summary. The three subclasses add practice, remedial and task-only
 * behavior.
 */
using TaskPattern;
using NewMuri.Core;
using UnityEngine;

namespace DalbeVia
{
	public class DalbeViaPracticeTask : DalbeViaTask, IPracticeTask, IAbortablePracticeTask
	{
		protected int practiceErrors = 0;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			var oldResult = base.EvaluateTrial(trial, trialOutput) as DalbeViaTaskTrialResult;
			practiceErrors += 1;
			return oldResult;
		}

		protected int PracticeMissCount()
		{
			return practiceErrors;
		}


		protected virtual bool FailedPractice()
		{
			return (PracticeMissCount() >= 0);
		}

		/// <summary>
		/// The practice result is reported as failedPractice on an EFMatTaskOutput.
		/// </summary>
		public override ITaskOutput TaskOutput()
		{
			return new EFMat.EFMatTaskOutput
			{
				failedPractice = FailedPractice()
			};
		}
	}

	public class DalbeViaRemedialTask : DalbeViaTask, IRemedialTask
	{
		protected virtual bool FailedPractice()
		{
			return false;
		}

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Remedial");
			return base.EvaluateTrial(trial, trialOutput);
		}
	}

	public class DalbeViaTaskOnlyTask : DalbeViaTask, IPracticeTask
	{
		protected int practiceErrors = 0;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			Debug.Log("Task Only");
			return base.EvaluateTrial(trial, trialOutput);
		}

	}

	// - Pattern for how the task is run and setup
	public class DalbeViaTask : CoreTask
	{
		private DalbeViaItemConfigurator _itemConfigurator => ItemConfigurator as DalbeViaItemConfigurator;
		private DalbeViaTaskConfig _taskConfig => Config as DalbeViaTaskConfig;

		protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
		{
			GeneralTaskResponseOutput response = ResponseOutput(trialOutput);
			// trialOutput must carry a DalbeViaResponderOutput, or the field reads below fail.
			DalbeViaResponderOutput responderOutput = ResponderOutput(trialOutput) as DalbeViaResponderOutput;

			// A timed-out trial records a response of 0, and IsCorrect scores it as 0 too.
			return new DalbeViaTaskTrialResult {
				presentationTime = EFMatNonITIPresentationTime,
				responseStartTime = responderOutput.responseStartTime,
				responseTime = responderOutput.responseTime,
				response = responderOutput.timedOut ? 0 : response.SelectedInt,
				isCorrect = IsCorrect(response.SelectedInt, responderOutput.timedOut),
				timedOut = responderOutput.timedOut
			};
		}
		private bool IsCorrect(int selectedValue, bool timedOut)
		{
			if (timedOut)
			{
				selectedValue = 0;
			}
			// The answer is scored against the configurator's current item, which NextTrial set
			// before this trial ran.
			return _taskConfig.dataset.Evaluator.Evaluate(_itemConfigurator.TrialConfig, selectedValue);
		}

		protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
		{
			DalbeViaTaskTrialResult result = trialResult as DalbeViaTaskTrialResult;
			return new DalbeViaFeedbackProperties {
				isCorrect = result.isCorrect,
				isTimeout = result.timedOut,
				timingConfig = _taskConfig.TimingConfig as DalbeViaTimingConfig
			};
		}

		protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
		{
			// algorithmValue must be an InfiniteSequenceAlgorithmValue, or this cast throws.
			GeneralTaskItemConfiguratorParams configParams = new GeneralTaskItemConfiguratorParams{
				trialIndex = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex,
				trialOutput = TrialOutput,
				trialResult = TrialResult
				};

			_itemConfigurator.Update(configParams);

			// end experiment
			if (!_itemConfigurator.HasItemConfig)
			{
				// Returning null ends the run once the dataset has no items left.
				return null;
			}

			// New view configs are built each trial, but they all point to the same shared item
			// config object.
			currentTrial.ResponseView()?.SetConfig(NextResponseViewConfig());
			currentTrial.StimulusView()?.SetConfig(NextStimulusViewConfig());
			(currentTrial as DalbeViaTaskTrial).keyboardInputConfig = _taskConfig.KeyboardConfig;

			return currentTrial;
		}

		protected virtual DalbeViaStimulusViewConfig NextStimulusViewConfig()
		{
			// setup a config for stimulus view
			return new DalbeViaStimulusViewConfig()
			{
				itemConfig = _itemConfigurator.StimConfig,
				timingConfig = _taskConfig.TimingConfig as DalbeViaTimingConfig
			};
		}

		protected virtual DalbeViaResponseViewConfig NextResponseViewConfig()
		{
			// setup a config for response view
			return new DalbeViaResponseViewConfig()
			{
				itemConfig = _itemConfigurator.ResponseConfig,
				timingConfig = _taskConfig.TimingConfig as DalbeViaTimingConfig,
				keyboardInputConfig = _taskConfig.KeyboardConfig
			};
		}

		protected override void SetupLoggers()
		{
			SetupEFMatLoggers("DalbeViaTrial", "DalbeVia", _taskConfig?.LoggingMeta);
		}

		/// <summary>
		/// SetConfigurator must come first, because AddResults reads the current item from the
		/// configurator.
		/// </summary>
		protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
		{
			((DalbeViaTrialLogger)TrialLogger).SetConfigurator(_itemConfigurator, _taskConfig);
			((DalbeViaTrialLogger)TrialLogger).AddResults(TrialResult, trialOutput);
		}

		protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			((DalbeViaAccumulator)TaskAccumulator).SetTaskConfig(_taskConfig);
			((DalbeViaAccumulator)TaskAccumulator).AddResults(taskTrialResult, trialOutput);

		}

		/// <summary>
		/// The trial log gets its End event before the summary record is written.
		/// </summary>
		protected override void FinalizeLoggers()
		{
			((DalbeViaTrialLogger)TrialLogger).EndTrialLogger();
			((DalbeViaSummaryLogger)TaskSummaryLogger).Finalize(((DalbeViaAccumulator)TaskAccumulator).Output());
		}
	}
}
