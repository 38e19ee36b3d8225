/*
 * Runs one PASAT Plus stage inside a ModePanel. BeginTask builds a controller, starts it with
 * ControllerDone as its completion callback, then offers the quit panel. Both normal completion
 * and a confirmed quit end in FinishTask, which reads _isAborting to either abort the battery or
 * advance to its next stage. The quit panel is shown only when the global player data is not
 * locked.
 */
using UnityEngine;
using BGC.UI.Panels;
using TMPro;
using Stimuli;
using BGC.Audio;
using EFMat;
using BGC.Scripting;
using EFMatPasatPlus;
using TaskPattern;

public class EFMatPasatPlusTaskModePanel : ModePanel
{
    public bool useEngine = false;
    // Session
    // Quit Panel
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;
    private QuitPanel _quitPanel;
    private bool _isAborting;
    [SerializeField]
    private EFMatPasatPlusTaskControllerViewElements controllerViewElements;
    private EFMatPasatPlusTaskController _controller;
    private bool _partHasBegun;

    #region Task Hierarchy
    private EFMatPasatPlusTaskController CreateController(EFMatPasatPlusTaskStageInfo baseStageInfo, BGC.Scripting.GlobalRuntimeContext scriptContext)
    {
        // The configured controller is cast back with as, so a Configure that returns another type
        // yields null here.
        var controller = new EFMatPasatPlusTaskController().Configure(new EFMatPasatPlusTaskControllerConfig()) as EFMatPasatPlusTaskController;
        return controller;
    }
    #endregion // Task Hierarchy

    #region Task Session
    public void BeginTask(EFMatPasatPlusTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        _controller = CreateController(baseStageInfo, scriptContext);
        _controller.Begin(ControllerDone);
        ShowQuitPanel();
    }

    private void ControllerDone(ITaskController controller)
    {
        FinishTask();
    }

    private void ShowQuitPanel()
    {
        bool allowed = CanQuit();
        // When quitting is not allowed, this call neither creates nor presents the panel.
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
        // IsStudyMode reads the same IsLocked flag, so CanQuit is false exactly when the data is
        // locked.
        if(BGC.Users.PlayerData.GlobalData.IsLocked) return false;
        if(IsStudyMode()) return false;
        return true;
    }

    private void FinishTask()
    {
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
