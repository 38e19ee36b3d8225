/*
 * Runs the shared begin and end sequence of a task controller around subclass-supplied tasks.
 * Beginning creates the runner, then asynchronously fetches a notification center and a stage
 * coordinator from a context, registers this stage, and waits each frame until every ISomTask
 * reports loaded. For the first stage only, it fires the setup event and waits for both a
 * program-side reply and a game-side transition callback before calling OnDoBeginAsyncDone.
 * Ending, started by RunnerDone, mirrors this with the exit transition when the coordinator says
 * the stage is last, then calls ControllerDone. The begin sequence must have set the coordinator
 * before RunnerDone runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using Cysharp.Threading.Tasks;

namespace SOM.Core
{
    /// <summary>
    /// Base controller for all SOM tasks.
    /// Handles the shared lifecycle: scene transitions, button key collection,
    /// loading coordination, and notification-based progression.
    /// Subclass must implement task-specific setup and run logic.
    /// </summary>
    public abstract class SomTaskController : GeneralTaskController
    {
        /// <summary>
        /// Context ID for resource isolation.
        /// </summary>
        protected abstract Guid GetContextId();

        protected SomActivitySetupCoordinator activitySetupCoordinator;
        protected NotificationCenter notificationCenter;

        #region GeneralTaskController Overrides

        protected override void PrepareBegin()
        {
            CreateTasksRunner();
        }

        protected override bool DoBegin()
        {
            // The async sequence is started and not awaited, so the begin is accepted at once and
            // completion is reported later through OnDoBeginAsyncDone.
            DoBeginAsync().Forget();
            return true;
        }

        private async UniTask DoBeginAsync()
        {
            Guid contextId = GetContextId();

            #region Get Resource
            notificationCenter = GlobalServiceProvider.GetResourceFromContext<NotificationCenter>(contextId, "notificationCenter");

            activitySetupCoordinator = GlobalServiceProvider.GetResourceFromContext<SomActivitySetupCoordinator>(contextId, "activitySetup");
            if (activitySetupCoordinator == null)
            {
                // Without a shared coordinator the stage acts alone: a count of 1 makes it both
                // the first to start and the last, so it does both transitions.
                activitySetupCoordinator = new SomActivitySetupCoordinator(somStageCount: 1, GetAllButtonKeys());
            }
            #endregion

            #region Begin Transition
            // The count is raised before the check, so the stage that brings it to 1 is the one
            // that transitions in.
            activitySetupCoordinator.NotifyNewSomStageStarted();
            bool shouldTransIn = activitySetupCoordinator.ShouldCurrentStageTransIn();

            // Polls once per frame; tasks that are not ISomTask never block this.
            while (!AreAllTaskDoneLoading())
            {
                await UniTask.Yield();
            }

            if (shouldTransIn)
            {
                TaskEventManager.Instance.TriggerEvent("SetupActivity", activitySetupCoordinator);

                bool progTransitionDone = false;
                if (notificationCenter != null)
                {
                    // The one-time listener is added before the post, so a reply that arrives at
                    // any point after it, including during it, still sets the flag.
                    notificationCenter.AddOneTimeListener("progDoneTransIn", _ => progTransitionDone = true);
                    notificationCenter.PostNotification("taskDoneLoading");
                }
                else
                {
                    // With no notification center there is no program side to wait for.
                    progTransitionDone = true;
                }
                bool gameTransitionDone = false;
                TaskEventManager.Instance.TriggerEvent<Action>("TransitionIntoTask", () => gameTransitionDone = true);

                // Both sides must report done; each frame rechecks the two flags set by the
                // callbacks.
                while (!gameTransitionDone || !progTransitionDone)
                {
                    await UniTask.Yield();
                }
            }
            #endregion

            OnDoBeginAsyncDone();
        }
        #endregion

        #region To Implement
        protected abstract void OnDoBeginAsyncDone();
        protected abstract IEnumerable<ITask> GetTasks();
        protected abstract void CreateTasksRunner();
        #endregion

        protected bool AreAllTaskDoneLoading()
        {
            foreach (var task in GetTasks())
            {
                if (task is ISomTask somTask && !somTask.IsDoneLoading)
                {
                    return false;
                }
            }
            return true;
        }

        private List<string> GetAllButtonKeys()
        {
            // The set drops keys repeated across tasks; the list order follows HashSet
            // enumeration, which is unspecified.
            HashSet<string> allButtonKeys = new HashSet<string>();
            foreach (var task in GetTasks())
            {
                if (task is ISomTask somTask)
                {
                    foreach (var key in somTask.GetAllButtonKeysInTask())
                    {
                        allButtonKeys.Add(key);
                    }
                }
            }
            return allButtonKeys.ToList();
        }

        #region Stage Transition
        protected void RunnerDone()
        {
            // Fire-and-forget, like the begin sequence; the controller reports done only from the
            // async part.
            OnRunnerDoneAsync().Forget();
        }

        private async UniTask OnRunnerDoneAsync()
        {
            // Transition Out
            if (activitySetupCoordinator.ShouldCurrentStageTransOut())
            {
                bool progTransitionDone = false;
                if (notificationCenter != null)
                {
                    notificationCenter.AddOneTimeListener("progDoneTransOut", _ => progTransitionDone = true);
                    // Mirrors the entry handshake, with taskFinished answered by progDoneTransOut.
                    notificationCenter.PostNotification("taskFinished");
                }
                else
                {
                    progTransitionDone = true;
                }
                bool gameTransitionDone = false;
                TaskEventManager.Instance.TriggerEvent<Action>("TransitionOutFromTask", () => gameTransitionDone = true);

                while (!gameTransitionDone || !progTransitionDone)
                {
                    await UniTask.Yield();
                }
            }

            // Reached by every stage, whether or not it transitioned out.
            ControllerDone();
        }
        #endregion
    }
}
