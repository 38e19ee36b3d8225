/*
 * Supplies the Stroop versions of the core builder's parts, such as task, views, trial, responder,
 * loggers and accumulator, each as a fresh instance. BaseBuilder adds an infinite sequence
 * algorithm, and derived builders layer the dataset and item configurator on top. The typed
 * properties recast the core builder's TaskConfig, ViewElements and DataSource each time they are
 * read.
 */
using UnityEngine;

using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopBaseTaskBuilder : CoreTaskBuilder {
		/// <summary>
		/// An as-cast: it yields null when TaskConfig is another type, and member access then
		/// throws.
		/// </summary>
		protected DmccStroopTaskConfig _taskConfig { get {
			return TaskConfig as DmccStroopTaskConfig;
		}}
		protected CoreTaskControllerViewElements _viewElements { get {
			return ViewElements as CoreTaskControllerViewElements;
		}}
		protected DmccStroopDataSource _dataSource { get {
			return DataSource as DmccStroopDataSource;
		}}


		protected override CoreGeneralTaskBuilder BaseBuilder() {
			CoreGeneralTaskBuilder builder = base.BaseBuilder();
			// Every derived builder starts from this algorithm; the practice builder then also
			// sets an algorithm config sized to its trial count.
			builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
			return builder;
		}

		protected override GeneralTask UseTask() {
			return new DmccStroopTask();
		}

		protected override GeneralTaskView UseTaskView() {
			return new DmccStroopTaskView();
		}

		protected virtual DmccStroopTaskViewConfig
			UseTaskViewConfig(bool includeProgess = false) {
			
			return new DmccStroopTaskViewConfig(){
				includeProgess = includeProgess
			};
		}


		protected override ITaskViewElements UseTaskViewElements() {
			return _viewElements.TaskElements;
		}

		protected override GeneralTaskTrial UseTrial() {
			return new DmccStroopTaskTrial();
		}

		protected override GeneralTaskView UseStimulusView() {
			return new DmccStroopStimulusView();
		}
		protected override ITaskViewElements
			UseStimulusViewElements() {
			return _viewElements.TaskElements.StimulusViewElements;
		}
		protected override GeneralTaskResponder UseResponder() {
			return new DmccStroopResponder();
		}

		protected override GeneralTaskResponseView UseResponseView() {
			return new DmccStroopResponseView();
		}

		/// <summary>
		/// timingConfig ends up null when the argument is not the Stroop timing type, including the
		/// default null.
		/// </summary>
		protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) {
			return new DmccStroopResponderConfig(){
				timingConfig = timingConfig as DmccStroopTimingConfig
			};
		}

		protected override ITaskViewElements
			UseResponseViewElements() {
			return _viewElements.TaskElements.ResponseViewElements;
		}

		protected override ICoreTaskLoggingMeta UseLoggingMeta() {
			return _taskConfig.LoggingMeta;
		}

		protected override ICoreTaskLogger
			UseTaskLogger() {
			
			return new DmccStroopTaskLogger();
		}

		protected override GeneralTaskTrialLogger UseTrialLogger() {
			return new DmccStroopTrialLogger();
		}

		protected override GeneralTaskSummaryLogger UseSummaryLogger() {
			return new DmccStroopSummaryLogger();
		}

		protected override GeneralTaskAccumulator UseAccumulator() {
			return new DmccStroopAccumulator();
		}



		
		/// <summary>
		/// Returns null here; each derived builder overrides it to fetch a dataset by key.
		/// </summary>
		protected virtual DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) {
			return null;
		}

		/// <summary>
		/// Returns null; the assessment builder instead sets the configurator directly from
		/// ItemConfiguratorWithKey.
		/// </summary>
		protected override ITaskItemConfigurator UseItemConfigurator() {
			return null;
		}

		protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() {
			return null;
		}


		/// <summary>
		/// The key is ignored; any key yields a new item configurator.
		/// </summary>
		protected virtual DmccStroopItemConfigurator ItemConfiguratorWithKey(string stimTypeKey) {
			return new DmccStroopItemConfigurator();
		}

		/// <summary>
		/// Reads stimulusSet from the task config, so it must run after that field is assigned, as
		/// the assessment builder does.
		/// </summary>
		protected virtual DmccStroopItemConfiguratorConfig ItemConfiguratorConfig(DmccStroopDataset dataset) {
			return new DmccStroopItemConfiguratorConfig() {
				dataset = dataset,
				stimulusSet = _taskConfig.stimulusSet
			};
		}
	}
}
