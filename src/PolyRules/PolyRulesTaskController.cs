/*
 * Runs the PolyRules tasks for one stage. BuildTasks creates the task builder from the controller
 * config, PrepareBegin wraps its task list in a runner, and DoBegin starts that runner. When the
 * runner finishes, the controller keeps its task output. If a notification center is registered
 * for the stage context, feedback is requested before the controller reports that it is done.
 */
using System;
using CoreSequence;
using TaskPattern;
using NewMuri;
using Stimuli;
using UnityEngine;
using UnityEngine.Serialization;

namespace PolyRules
{
    public class PolyRulesTaskController : GeneralTaskController
    {
        protected PolyRulesTaskTasks tasksBuilder;
        protected PolyRulesTaskRunner tasksRunner;
        ITaskOutput taskOutput;

        protected PolyRulesTaskControllerConfig _config => Config as PolyRulesTaskControllerConfig;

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
            // Run the tasks in this controller's tasks runner
            tasksRunner.Run(RunnerDone);
            return false;
        }

        protected void RunnerDone()
        {
            taskOutput = tasksRunner.TaskOutput();

            // Either the feedback-done notification or the post callback leads to OnFeedbackDone;
            // without a notification center, the controller finishes at once.
            if (GlobalServiceProvider.TryGetResourceFromContext<SOM.Core.NotificationCenter>(GetContextId(), "notificationCenter", out var center))
            {
                center.AddOneTimeListener("feedbackDone", args =>
                {
                    OnFeedbackDone();
                });
                center.PostNotification("stageDoneShowFeedback", taskOutput, args =>
                {
                    OnFeedbackDone();
                });
                return;
            }

            OnFeedbackDone();
        }

        protected void OnFeedbackDone()
        {
            ControllerDone();
        }


        protected Guid GetContextId()
        {
            return GlobalServiceProvider.GetContextId<PolyRulesTaskStageInfo>();
        }

        void CreateTasksRunner()
        {
            // Reads tasksBuilder, so BuildTasks must have run before PrepareBegin.
            tasksRunner = new PolyRulesTaskRunner
            {
                Tasks = tasksBuilder.Tasks
            };
        }
        
        protected override void BuildTasks()
        {
            tasksBuilder = new PolyRulesTaskTasks();
            tasksBuilder.TaskConfig = _config.taskConfig;
            tasksBuilder.ViewElements = _config.viewElements;
            tasksBuilder.BuildTasks();
        }
    }
}
