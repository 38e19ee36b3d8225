/*
 * Builds the ordered task list for one session. BuildTasks creates a single data source from the
 * task config, then adds either one task-only task or, when enabled, tutorial and practice tasks
 * followed by the assessment task. Every builder gets the shared data source and view elements
 * plus its own shallow copy of the task config, so the dataset and stimulus set each builder
 * writes stay out of the others' copies.
 */
using System.Collections.Generic;

using NewMuri;
using NewMuri.Core;

using TaskPattern;
using CoreTP;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopTasksProvider : CoreTasksProvider {
		private DmccStroopTaskConfig _taskConfig { get {
			return TaskConfig as DmccStroopTaskConfig;
		}}
		public DmccStroopDataSource DataSource { get; set; }
		
		#region ITaskProvider

		public override void BuildTasks(){
			_tasks = new List<ITask>();

			// Must come before any builder is configured, because ConfigureBuilder hands out
			// DataSource.
			CreateDataSource();
			
			// taskOnly takes precedence over the tutorial and practice flags.
			if(_taskConfig.taskOnly) {
				BuildTaskOnly();
				return;
			}
			
			if(_taskConfig.enableTutorial) {
				BuildTutorial();
			}

			if(_taskConfig.enablePractice) {
				BuildPractice();
			}

			BuildAssessment();
			
		}
		#endregion

		private void BuildTaskOnly() {
			BuildTask(new DmccStroopTaskOnlyTaskBuilder());
		}
		private void BuildTutorial() {
			BuildTask(new DmccStroopTutorialTaskBuilder());
		}
		private void BuildPractice() {
			BuildTask(new DmccStroopPracticeTaskBuilder());
		}
		private void BuildRemedial() {
			BuildTask(new DmccStroopRemedialTaskBuilder());
		}
		private void BuildAssessment() {
			BuildTask(new DmccStroopAssessmentTaskBuilder());
		}
		private void BuildTask(CoreTaskBuilder builder) {
			Tasks.Add(ConfigureBuilder(builder).BuildTask());
		}
		protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder) {
			builder.DataSource = DataSource;
			builder.TaskConfig = ShallowCloneConfig(_taskConfig);
			builder.ViewElements = ViewElements;
			builder.BuilderConfig = null;
			return builder;
		}


		protected virtual void CreateDataSource() {
			var dataSource = new DmccStroopDataSource();
			
			// View elements must be the Stroop controller type or reading the asset set throws; a
			// timing config of another type arrives as null.
			dataSource.Configure(new DmccStroopDataSourceConfig(){
				SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
				TimeConstraint = _taskConfig.TimeConstraint,
				UseTrialCount = _taskConfig.UseTrialCount,
				TrialCount = _taskConfig.TrialCount,
				datasetId = _taskConfig.datasetId,
				trialJsonFile = _taskConfig.trialJsonFile,
				datasetSourceAssetSet = (ViewElements as DmccStroopTaskControllerViewElements).datasetSourceAssetSet,
				timingConfig = _taskConfig.TimingConfig as DmccStroopTimingConfig,
				fixedTrials = _taskConfig.fixedTrials,
				fixedPracticeTrials = _taskConfig.fixedPracticeTrials
				
			});

			DataSource = dataSource;
		}

		protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg) {
			return taskConfg.CtpShallowClone();
		}
	}
}
