/*
 * Starts a NumberLineController for a battery stage and ends the stage when the controller reports
 * done. The controller gets the view elements, the stage info, the scripting context and whether
 * player data is locked, which serves as study mode. A confirmed quit aborts the battery; normal
 * completion advances it.
 */
using BGC;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Users;
using EFMat;
using EFMatNumberLine;
using UnityEngine;
using Skin;
using Stimuli;

public class NumberLineTaskModePanel : ModePanel
{
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;
    
    private QuitPanel _quitPanel;

    private bool _isAborting;

    [SerializeField]
    private NumberLineControllerViewElements controllerViewElements;
    
    private NumberLineController _controller;
    
    private bool _partHasBegun;

    private NumberLineController CreateController(NumberLineTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
        NumberLineController controller = new NumberLineController(new NumberLineControllerConfig() {
                viewElements = controllerViewElements, 
                baseStageInfo = baseStageInfo, 
                scriptContext = scriptContext,
                studyMode = IsStudyMode()});

        return controller;
    }
    
    public void BeginTask(NumberLineTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {       
       _controller = this.CreateController(baseStageInfo, scriptContext);
       _controller.Begin(ControllerDone);
       this.ShowQuitPanel();
    }
    
    private void ControllerDone() {
        FinishTask();
    }
    
    /// <summary>
    /// Skipped in study mode. The QuitPanel is created on first use and reused, and canQuit is
    /// always true when it reaches Present.
    /// </summary>
    private void ShowQuitPanel() {
        bool canQuit = CanQuit();

        if (!canQuit) {
           return;
        }
        
        if (_quitPanel == null) {
            _quitPanel = new QuitPanel();
        }
        
        _quitPanel.Present(canQuit, quitPanelViewElements, OnConfirmedQuit);
    }
    
    private void OnConfirmedQuit() {
        _isAborting = true;
        FinishTask();
    }
    
    private bool IsStudyMode() {
       return PlayerData.GlobalData.IsLocked == true;
    }
    
    /// <summary>
    /// Both checks read the same IsLocked flag, so quitting is offered only when player data is
    /// unlocked.
    /// </summary>
    private bool CanQuit() {
        if (PlayerData.GlobalData.IsLocked == true) {
            return false;
        }
        
        if (IsStudyMode() == true) {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Aborts once OnConfirmedQuit has set _isAborting, which nothing here clears; otherwise moves
    /// the battery to its next stage.
    /// </summary>
    private void FinishTask() {
        if (_isAborting) {
            BatteryManager.AbortBattery(true);
        }
        else {
            BatteryManager.AdvanceBatteryStage();
        }
    }

    public override void FocusAcquired() {
        
    }

    public override void FocusLost() {
       
    }
}
