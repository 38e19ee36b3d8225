
/*
 * Drives one GoNoGo stage. BuildTasks turns the config into a task list through GoNoGoTaskTasks,
 * and PrepareBegin wraps that list in a GoNoGoTaskRunner. DoBegin starts the runner. When the
 * runner finishes, RunnerDone captures its output and hands it to a notification center found in
 * the stage's service context for feedback. It then reaches ControllerDone.
 */
using BGC.Utility;
using CoreSequence;
using TaskPattern;

using System;

using Stimuli;


using LightJson;


using UnityEngine.SceneManagement;


namespace GoNoGo
{
	public class GoNoGoTaskController : GeneralTaskController
	{

		#region Tasks Object and Runner Object

		protected GoNoGoTaskTasks tasksBuilder;
		protected GoNoGoTaskRunner tasksRunner;

		#endregion

		ITaskOutput taskOutput;

		#region Accessors

		/// <summary>
		/// Yields null when Config is a different type, and BuildTasks would then fail reading
		/// taskConfig.
		/// </summary>
		protected GoNoGoTaskControllerConfig _config { get { return Config as GoNoGoTaskControllerConfig; } }
       

        public ITaskOutput TaskOutput()
		{
			return taskOutput;
		}

        protected override void PrepareBegin()
		{
			CreateTasksRunner();
		}

		protected override bool DoBegin()
		{
			tasksRunner.Run(RunnerDone);
			return false;
		}

		protected void RunnerDone()
		{
			taskOutput = this.tasksRunner.TaskOutput();

			SOM.Core.NotificationCenter notificationCenter;
			// With no notification center registered for this context, feedback is skipped and the
			// controller finishes at once.
			if (GlobalServiceProvider.TryGetResourceFromContext(GetContextId(), "notificationCenter", out notificationCenter))


			{
				// Either a later "feedbackDone" notification or the callback passed with
				// "stageDoneShowFeedback" leads to OnFeedbackDone.
				notificationCenter.AddOneTimeListener("feedbackDone", (x) =>
				{
					OnFeedbackDone();
				});
				notificationCenter.PostNotification("stageDoneShowFeedback", taskOutput, (x) =>
				{
					OnFeedbackDone();
				});
			}
			else
			{
				OnFeedbackDone();
			}

		}

		protected void OnFeedbackDone()
		{
            ControllerDone();





		}


		#endregion

		protected System.Guid GetContextId()
		{

			// The context is keyed by the stage-info type, the same lookup the tutorial builder
			// uses.
			return GlobalServiceProvider.GetContextId<GoNoGoTaskStageInfo>();
		}


		private void CreateTasksRunner()
		{
			// Reads tasksBuilder.Tasks, so BuildTasks must have run before this.
			tasksRunner = new GoNoGoTaskRunner
			{
				Tasks = tasksBuilder.Tasks,
			};
		}

		/// <summary>
		/// Conducts all initial spawning and setup to ensure that relevant classes contain references to one another to facilitate initial control of the task and allow follow-on activities to be conducted accordingly. 
		/// </summary>
		protected override void BuildTasks()
		{

			tasksBuilder = new GoNoGoTaskTasks
			{
				TaskConfig = _config.taskConfig,
				ViewElements = _config.viewElements
			};

			tasksBuilder.BuildTasks();

		}




    }
}
