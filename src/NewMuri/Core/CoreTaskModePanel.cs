using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace NewMuri.Core
{
    /// <summary>
    /// The entry point of a NewMuri task scene, found by the battery runner as its
    /// IBatteryStageEntryPoint: Setup stores the context and finish callback, BeginTask builds the
    /// task config from the stage info, configures the controller with the scene's view elements and
    /// begins it; when the controller is done, the finish callback reports the stage's end.
    /// </summary>
    public abstract class CoreTaskModePanel : ModePanel, IBatteryStageEntryPoint
    {
        [SerializeField] protected CoreTaskControllerViewElements ControllerViewElements;
        [SerializeField] protected EFMat.QuitPanelViewElements quitPanelViewElements;
        protected EFMat.QuitPanel _quitPanel;

        protected GeneralBatteryStageInfo baseStageInfo;
        protected GlobalRuntimeContext scriptContext;
        protected Guid contextId;
        protected Action<FinishBatteryStageParams> finishCallback;

        protected ICoreTaskLoggingMeta _loggingMeta;
        protected ICoreTaskController _controller;
        protected bool _isAborting;

        public void Setup(Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback)
        {
            this.contextId = contextId;
            this.scriptContext = scriptContext;
            this.finishCallback = finishCallback;
        }

        /// <summary>
        /// These tasks run their controller themselves, so a bootstrapper is not used.
        /// </summary>
        public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper)
        {
        }

        public void BeginTask(GeneralBatteryStageInfo baseStageInfo)
        {
            this.baseStageInfo = baseStageInfo;
            // The stage's inputs are recorded in every log of this run.
            _loggingMeta = new PartLoggingMeta()
            {
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = scriptContext?.Serialize()
            };

            _controller = CreateController();
            _controller.Configure(new CoreTaskControllerConfig()
            {
                ViewElements = ControllerViewElements,
                TaskConfig = CreateTaskConfig(baseStageInfo)
            });
            _controller.Begin(ControllerDone);
            ShowQuitPanel();
        }

        /// <summary>
        /// The quit panel is offered only when the player data is not locked.
        /// </summary>
        protected virtual void ShowQuitPanel()
        {
            if (BGC.Users.PlayerData.GlobalData.IsLocked)
            {
                return;
            }
            _quitPanel ??= new EFMat.QuitPanel();
            _quitPanel.Present(true, quitPanelViewElements, OnConfirmedQuit);
        }

        protected abstract ICoreTaskController CreateController();

        protected abstract ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo);

        protected virtual void ControllerDone(ITaskController controller)
        {
            FinishTask();
        }

        /// <summary>
        /// Ends the stage as aborted rather than advancing the battery.
        /// </summary>
        protected virtual void OnConfirmedQuit()
        {
            _isAborting = true;
            FinishTask();
        }

        /// <summary>
        /// Reports the stage's end once; the stage's end aborts the tasks still running.
        /// </summary>
        protected virtual void FinishTask()
        {
            Action<FinishBatteryStageParams> callback = finishCallback;
            finishCallback = null;
            callback?.Invoke(new FinishBatteryStageParams()
            {
                Sender = this,
                IsAborting = _isAborting
            });
        }

        public override void FocusAcquired()
        {
        }

        public override void FocusLost()
        {
        }
    }
}
