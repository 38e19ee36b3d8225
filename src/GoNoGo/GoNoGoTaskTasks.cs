/*
 * Builds the ordered task list that the controller's runner plays. The parameter type chooses
 * between the GoNoGo and SimpleRT families. Each family creates its data source first, since every
 * builder reads DataSource. It then adds a tutorial task alone, or a practice task with optional
 * remedial tasks, or an assessment task alone. Each builder gets the config through
 * ShallowCloneConfig, which subclasses may override. The builders share DataSource, ViewElements
 * and BuilderConfig.
 */
using TaskPattern;

using System.Drawing.Printing;


namespace GoNoGo
{
	public class GoNoGoTaskTasks : GeneralTaskTasks
	{
        #region BUILD TASK

        #region BUILD TASK

        /// <summary>
        /// Throws an InvalidCastException if TaskConfig is not a GoNoGoTaskConfig.
        /// </summary>
        public GoNoGoTaskConfig GoNoGoTaskConfig { get { return (GoNoGoTaskConfig)TaskConfig; } }


        public override void BuildTasks()
		{
			// Starts a fresh list, so calling BuildTasks again replaces rather than appends.
			Tasks = new();

			// If the parameters are of neither type, the list stays empty, and the runner then
			// completes at once because index 0 yields null.
			if (GoNoGoTaskConfig.TaskParameters is GoNoGoTaskParameters)
			{
				CreateDataSource();

				// The tutorial takes priority over practice and assessment, producing a one-task
				// list.
				if (GoNoGoTaskConfig.UseTutorial)
				{

					CreateTutorialTask();
				}
				else
				{
					// The practice branch adds no assessment task, giving [Practice] or [Practice,
					// Remedial].
					if (GoNoGoTaskConfig.EnablePractice)
					{


						CreatePracticeTask();

						if (GoNoGoTaskConfig.EnableRemedial)
						{

							CreateRemedialTask();
						}
					}
					else
					{

						CreateAssessmentTask();
					}
				}
			}

			else if (GoNoGoTaskConfig.TaskParameters is SimpleRTTaskParameters)
			{
				CreateSimpleRTDataSource();

				if (GoNoGoTaskConfig.UseTutorial)
				{
					CreateSimpleRTTutorialTask();
				}
				else if (GoNoGoTaskConfig.EnablePractice)
				{
					CreateSimpleRTPracticeTask();
					if (GoNoGoTaskConfig.EnableRemedial)
					{
						// With MaxRemedialAttempts of 3, remedial tasks numbered 0, 1 and 2 follow
						// practice. A value of 0 or below adds none.
						for (int j = 0; j < ((SimpleRTTaskParameters)GoNoGoTaskConfig.TaskParameters).MaxRemedialAttempts; j++)
						{
							CreateSimpleRTRemedialTask(j);
						}
					}
				}
				else
				{
					CreateSimpleRTAssessmentTask();
				}
			}

		}

		protected override void CreateAssessmentTask()
		{

			Tasks.Add(new GoNoGoTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());

		}

		protected override void CreateTutorialTask()
		{
			Tasks.Add(new GoNoGoTutorialTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());
		}
		protected override void CreateRemedialTask()
		{
			Tasks.Add(new GoNoGoRemedialTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());
		}

		protected override void CreatePracticeTask()
		{
			Tasks.Add(new GoNoGoPracticeTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());
		}



		protected override void CreateDataSource()
		{


			// The data source gets its own config copy plus the dataset asset, ID and JSON
			// override from the task config.
			GoNoGoTaskDataSource jsonDataSource = new();
			jsonDataSource.Configure(new GoNoGoTaskDataSourceConfig()
			{
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),

				DatasetSourceAssetSet = GoNoGoTaskConfig.DatasetSourceAssetSet,
				DatasetId = GoNoGoTaskConfig.DatasetId,
				DatasetSourceJsonOverride = GoNoGoTaskConfig.DatasetSourceJsonOverride,
			});


			DataSource = jsonDataSource;
		}

		protected virtual GoNoGoTaskConfig ShallowCloneConfig(GoNoGoTaskConfig taskConfig)
		{
			return EFMat.EFMatCloneUtil.ShallowClone(taskConfig);
		}

		#endregion


		#region SIMPLE RT

		protected void CreateSimpleRTAssessmentTask()
		{
			Tasks.Add(new GoNoGoSimpleRTTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());

		}


		protected void CreateSimpleRTRemedialTask(int remedialTaskNumber)
		{
			// RemedialTaskNumber tells each remedial attempt built in the loop in BuildTasks apart
			// from the others.
			Tasks.Add(new GoNoGoSimpleRTRemedialTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig,
				RemedialTaskNumber = remedialTaskNumber
			}.BuildTask());
		}

		protected void CreateSimpleRTTutorialTask()
		{
			Tasks.Add(new GoNoGoSimpleRTTutorialTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());

		}

		protected void CreateSimpleRTPracticeTask()
		{
			Tasks.Add(new GoNoGoSimpleRTPracticeTaskBuilder()
			{
				DataSource = DataSource,
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),
				ViewElements = ViewElements,
				BuilderConfig = GoNoGoTaskConfig.BuilderConfig
			}.BuildTask());
		}

		protected void CreateSimpleRTDataSource()
		{


			// The SimpleRT data source is configured with the same GoNoGoTaskDataSourceConfig
			// shape as the GoNoGo one.
			GoNoGoSimpleRTTaskDataSource jsonDataSource = new();
			jsonDataSource.Configure(new GoNoGoTaskDataSourceConfig()
			{
				TaskConfig = ShallowCloneConfig(GoNoGoTaskConfig),

				DatasetSourceAssetSet = GoNoGoTaskConfig.DatasetSourceAssetSet,
				DatasetId = GoNoGoTaskConfig.DatasetId,
				DatasetSourceJsonOverride = GoNoGoTaskConfig.DatasetSourceJsonOverride,
			});


			DataSource = jsonDataSource;
		}

        #endregion
        #endregion
    }

}
