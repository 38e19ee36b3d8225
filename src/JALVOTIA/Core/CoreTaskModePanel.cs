/*
 * Hosts a core task inside a mode panel: BeginTask stores the battery stage info and scripting
 * context, builds logging meta from them, then creates, configures and starts a task controller.
 * When the controller reports done, or a quit is confirmed, FinishTask aborts the battery or
 * advances it to the next stage depending on _isAborting. Subclasses must override
 * CreateController, which throws in the base, and may override CreateTaskConfig, which returns
 * null here. The two logging-meta classes carry the serialized stage info and context.
 */
using System;
using Stimuli;
using TaskPattern;
using JaltanexTask.Accuracy;
using JaltanexTask.RT;
using Opihummer.Core.Support;
using TaskTrialFlow.Timeline;
using UnityEngine;
using UnityEngine.UI;
using BGC.UI.Panels;

using BatteryStageInfo = Stimuli.GeneralBatteryStageInfo; // DO NOT MIGRATE
using JALVOTIA.Core;
using BGC.Scripting;
using LightJson;

namespace JALVOTIA.Core
{
    public class IPartLoggingMeta : ICoreTaskLoggingMeta
    {
        private JsonObject serializedBatteryStageInfo;
        private JsonObject serializedScriptingContext;
    }
    public class PartLoggingMeta : IPartLoggingMeta
    {
        /// <summary>
        /// SetLoggingMeta fills these with the serialized stage info and scripting context.
        /// </summary>
        public JsonObject serializedBatteryStageInfo;
        public JsonObject serializedScriptingContext;

        public bool includeFeedbackTimeInReactionTime = false;
    }

    public class CoreTaskModePanel : ModePanel
    {
        [SerializeField] protected CoreTaskControllerViewElements ControllerViewElements;
        [SerializeField] protected EFMat.QuitPanelViewElements quitPanelViewElements;
        /// <summary>
        /// Created lazily by ShowQuitPanel, and only when quitting is allowed.
        /// </summary>
        protected EFMat.QuitPanel _quitPanel = null;

        /// <summary>
        /// Set by OnConfirmedQuit and read by FinishTask to choose between aborting and advancing
        /// the battery.
        /// </summary>
        protected bool _isAborting = false;

        protected BatteryStageInfo baseStageInfo;
        protected GlobalRuntimeContext scriptContext;

        protected ICoreTaskLoggingMeta _loggingMeta;

        protected ICoreTaskController _controller;
        protected bool _partHasBegun = false;

        protected void BeginCoreTask(BatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
        {
            var controller = CreateController();
            var config = ConfigureControllerConfig(CreateControllerConfig());
            // The config is built and filled before Configure; the result is cast with 'as', so a
            // controller not implementing ICoreTaskController leaves _controller null. Begin gets
            // ControllerDone so the panel learns when the task ends.
            _controller = controller.Configure(config) as ICoreTaskController;
            _controller.Begin(ControllerDone);

            ShowQuitPanel();
        }
        protected virtual ICoreTaskController CreateController()
        {
            // Subclasses must override this; the base has no controller to create.
            throw new NotImplementedException();
        }
        protected virtual ICoreTaskControllerConfig CreateControllerConfig()
        {
            return new CoreTaskControllerConfig();
        }
        protected virtual ICoreTaskControllerConfig ConfigureControllerConfig(ICoreTaskControllerConfig config)
        {
            config.ViewElements = ControllerViewElements;
            // CreateTaskConfig is virtual and returns null in this base class.
            config.TaskConfig = CreateTaskConfig();

            return config;
        }
        protected virtual ICoreTaskConfig CreateTaskConfig()
        {
            return null;
        }
        protected virtual void SetLoggingMeta(BatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
        {
            // Serialize is called on both arguments, so neither may be null.
            _loggingMeta = new PartLoggingMeta()
            {
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = scriptContext.Serialize()
            };
        }

        #region Common Routine Pathway
        // Program Wide            
        public void BeginTask(BatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
        {
            this.baseStageInfo = baseStageInfo;
            this.scriptContext = scriptContext;

            DoBeginTask(baseStageInfo, scriptContext); // A Mode is ready to accept a battery stage info - run self
        }
        protected virtual void DoBeginTask(BatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
        {
            // Logging meta is set before BeginCoreTask so it exists when the controller and its
            // task config are created.
            SetLoggingMeta(baseStageInfo, scriptContext);

            BeginCoreTask(baseStageInfo, scriptContext);
            ShowQuitPanel();
        }
        protected virtual void ControllerDone(ITaskController controller)
        {
            // Normal completion goes through the same FinishTask as a quit, with _isAborting still
            // false.
            FinishTask();
        }
        #endregion

        #region Quit Panel Events
        protected virtual void ShowQuitPanel()
        {
            // No panel is created while quitting is disallowed.
            if (!CanQuit()) return;

            if (_quitPanel == null)
                _quitPanel = new EFMat.QuitPanel();
        }
        protected virtual void OnConfirmedQuit()
        {
            // The flag must be set before FinishTask so it aborts the battery instead of advancing
            // it.
            _isAborting = true;
            FinishTask();
        }
        protected virtual bool IsStudyMode()
        {
            return BGC.Users.PlayerData.GlobalData.IsLocked; // Temp
        }
        protected virtual bool CanQuit()
        {
            // Quitting is allowed only while the global data is unlocked; IsStudyMode reads that
            // same flag in this base class.
            return !BGC.Users.PlayerData.GlobalData.IsLocked && !IsStudyMode();
        }
        #endregion

        protected virtual void FinishTask()
        {
            // AbortBattery receives true; otherwise the battery moves to its next stage.
            if (_isAborting)
                BatteryManager.AbortBattery(true);
            else
                BatteryManager.AdvanceBatteryStage();
        }
        /// <summary>
        /// Focus changes need no handling here.
        /// </summary>
        public override void FocusAcquired() { }
        public override void FocusLost() { }
    }
}
