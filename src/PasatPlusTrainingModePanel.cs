/*
 * Runs a PASAT Plus training stage in a ModePanel. BeginTask builds a controller from the view
 * elements, stage info, script context and study-mode flag, starts it, then offers the quit panel.
 * Finishing and confirmed quitting both go through FinishTask, which aborts the battery when
 * _isAborting is set and advances it otherwise.
 */
using UnityEngine;
using BGC.UI.Panels;
using TMPro;
using Stimuli;
using BGC.Audio;
using EFMat;
using BGC.Scripting;
using PasatPlusTraining;

public class PasatPlusTrainingModePanel : ModePanel
{
    // Session
    // Quit Panel
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;
    private QuitPanel _quitPanel;
    private bool _isAborting;
    [SerializeField]
    private PasatPlusTrainingControllerViewElements controllerViewElements;
    private PasatPlusTrainingController _controller;
    private bool _partHasBegun;

    #region Task Hierarchy
    private PasatPlusTrainingController CreateController(PasatPlusTrainingStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        var config = new PasatPlusTrainingControllerConfig()
        {
            viewElements = controllerViewElements,
            baseStageInfo = baseStageInfo,
            scriptContext = scriptContext,
            studyMode = IsStudyMode()
        };
        return new PasatPlusTrainingController(config);
    }
    #endregion // Task Hierarchy

    #region Task Session
    public void BeginTask(PasatPlusTrainingStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        _controller = CreateController(baseStageInfo, scriptContext);
        _controller.Begin(ControllerDone);
        ShowQuitPanel();
    }

    private void ControllerDone()
    {
        FinishTask();
    }

    private void ShowQuitPanel()
    {
        bool allowed = CanQuit();
        // The panel is created and presented only when quitting is allowed, that is, when the data
        // is not locked.
        if ( ! allowed ) return;
        if(_quitPanel == null)
        {
            _quitPanel = new QuitPanel();
        }
        _quitPanel.Present(allowed, quitPanelViewElements, OnConfirmedQuit);
    }

    private void OnConfirmedQuit()
    {
        _isAborting = true;
        FinishTask();
    }

    private bool IsStudyMode()
    {
        return BGC.Users.PlayerData.GlobalData.IsLocked;
    }

    private bool CanQuit()
    {
        if(BGC.Users.PlayerData.GlobalData.IsLocked) return false;
        if(IsStudyMode()) return false;
        return true;
    }

    private void FinishTask()
    {
        // _isAborting is set only by OnConfirmedQuit, so a controller that finishes on its own
        // advances the stage.
        if(_isAborting) 
        {
            BatteryManager.AbortBattery();
        }
        else
        {
            BatteryManager.AdvanceBatteryStage();
        }
    }
    #endregion // Task Session
    
    public override void FocusAcquired() {}

	public override void FocusLost() {}
}
