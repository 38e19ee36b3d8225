using System;
using TaskPattern;
using UnityEngine;

namespace GamifiedTask
{
    /// <summary>
    /// Base of a game scene's manager: it listens on the TaskEventManager bus while enabled and
    /// hands each event to an overridable step (scene and task setup, the trial's stimulus and
    /// response, the response and abort listeners, the trial feedback, pause). It keeps the stage
    /// info, the task's quit callback and the pause and input-lock states.
    /// </summary>
    public abstract class GameManager : MonoBehaviour
    {
        protected IGamifiedTaskStageInfo stageInfo;
        protected ITaskConfig taskConfig;

        private Action<int> responseListener;
        private Action<AbortRequest> abortListener;
        private Action<bool> quitCallback;

        public bool IsPaused { get; private set; }
        public bool IsInputLocked { get; private set; }

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
            SubscribeToEvents();
        }

        protected virtual void OnDisable()
        {
            UnsubscribeFromEvents();
        }

        protected virtual void SubscribeToEvents()
        {
            TaskEventManager bus = TaskEventManager.Instance;
            bus.Subscribe<IGamifiedTaskStageInfo>(TaskEvent.SetupScene, SetupScene);
            bus.Subscribe<IGamifiedTaskStageInfo, ITaskConfig>(TaskEvent.SetupTask, SetupTask);
            bus.Subscribe<Action<bool>>(TaskEvent.SetupQuitCallback, SetupQuitCallback);
            bus.Subscribe<ITaskViewConfig>(TaskEvent.SetupTrialStimulus, SetupTrialStimulus);
            bus.Subscribe<ITaskViewConfig>(TaskEvent.SetupTrialResponse, SetupTrialResponse);
            bus.Subscribe<Action<int>>(TaskEvent.AddListener, AddListeners);
            bus.Subscribe<Action<AbortRequest>>(TaskEvent.AddListenerAbort, AddAbortListener);
            bus.Subscribe<ITaskTrialFeedbackProperties>(TaskEvent.ShowTrialFeedback, ShowTrialFeedback);
            bus.Subscribe<bool>(TaskEvent.Pause, Pause);
        }

        protected virtual void UnsubscribeFromEvents()
        {
            TaskEventManager bus = TaskEventManager.Instance;
            bus.Unsubscribe<IGamifiedTaskStageInfo>(TaskEvent.SetupScene, SetupScene);
            bus.Unsubscribe<IGamifiedTaskStageInfo, ITaskConfig>(TaskEvent.SetupTask, SetupTask);
            bus.Unsubscribe<Action<bool>>(TaskEvent.SetupQuitCallback, SetupQuitCallback);
            bus.Unsubscribe<ITaskViewConfig>(TaskEvent.SetupTrialStimulus, SetupTrialStimulus);
            bus.Unsubscribe<ITaskViewConfig>(TaskEvent.SetupTrialResponse, SetupTrialResponse);
            bus.Unsubscribe<Action<int>>(TaskEvent.AddListener, AddListeners);
            bus.Unsubscribe<Action<AbortRequest>>(TaskEvent.AddListenerAbort, AddAbortListener);
            bus.Unsubscribe<ITaskTrialFeedbackProperties>(TaskEvent.ShowTrialFeedback, ShowTrialFeedback);
            bus.Unsubscribe<bool>(TaskEvent.Pause, Pause);
        }

        /// <summary>
        /// The scene was freshly loaded for a stage.
        /// </summary>
        protected virtual void SetupScene(IGamifiedTaskStageInfo stageInfo)
        {
            this.stageInfo = stageInfo;
        }

        /// <summary>
        /// A task starts in the scene.
        /// </summary>
        protected virtual void SetupTask(IGamifiedTaskStageInfo stageInfo, ITaskConfig taskConfig)
        {
            this.stageInfo = stageInfo;
            this.taskConfig = taskConfig;
        }

        private void SetupQuitCallback(Action<bool> quitCallback)
        {
            this.quitCallback = quitCallback;
        }

        protected virtual void SetupTrialStimulus(ITaskViewConfig config)
        {
        }

        protected virtual void SetupTrialResponse(ITaskViewConfig config)
        {
        }

        /// <summary>
        /// The trial's answer callback (the chosen index).
        /// </summary>
        protected virtual void AddListeners(Action<int> callback)
        {
            responseListener = callback;
        }

        private void AddAbortListener(Action<AbortRequest> callback)
        {
            abortListener = callback;
        }

        protected virtual void PlayTrialStimulus()
        {
        }

        protected virtual void ShowTrialFeedback(ITaskTrialFeedbackProperties feedback)
        {
        }

        /// <summary>
        /// Gives the trial's answer to the task, once.
        /// </summary>
        protected void Respond(int index)
        {
            Action<int> listener = responseListener;
            responseListener = null;
            listener?.Invoke(index);
        }

        /// <summary>
        /// Asks the running trial to abort the task.
        /// </summary>
        protected void AbortCurrentTask(AbortRequest request)
        {
            abortListener?.Invoke(request);
        }

        protected virtual void EndGame()
        {
        }

        /// <summary>
        /// Leaves the game: as an abort when the quit was confirmed, else as a finish.
        /// </summary>
        protected virtual void NextTask(bool confirmedQuit)
        {
            quitCallback?.Invoke(confirmedQuit);
        }

        public virtual void LockInput(bool b)
        {
            IsInputLocked = b;
        }

        public virtual void Pause(bool b)
        {
            IsPaused = b;
        }

        public virtual string GetInputString()
        {
            return "";
        }
    }
}
