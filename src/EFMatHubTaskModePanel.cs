/*
 * Runs the hub controller for a battery stage and ends the stage when the controller finishes.
 * BeginTask configures an EFMatHubController with the serialized view elements and an empty task
 * config, starts it with ControllerDone, and shows the quit panel outside study mode. FinishTask
 * advances the battery on normal completion and aborts it once the player has confirmed quitting.
 */
using BGC;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Users;
using EFMat;
using TaskPattern;
using UnityEngine;
using Skin;
using Stimuli;

public class EFMatHubTaskModePanel : ModePanel
{
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;
    
    private QuitPanel _quitPanel;

    private bool _isAborting;

    [SerializeField]
    protected EFMatHubControllerViewElements controllerViewElements;
    
    protected EFMatHubController _controller;
    
    private bool _partHasBegun;

    public bool useEngine = false;

    /// <summary>
    /// Neither parameter is read; only the view elements and a fresh EFMatHubTaskConfig reach
    /// Configure.
    /// </summary>
    private EFMatHubController CreateController(EFMatHubTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
        EFMatHubController controller = new EFMatHubController().Configure(new EFMatHubControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfig = CreateTaskConfig()
        }) as EFMatHubController;

        return controller;   
    }
    
    private EFMatHubTaskConfig CreateTaskConfig() {
        return new EFMatHubTaskConfig();
    }
    
    public void BeginTask(EFMatHubTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
       Debug.Log("[EFMatHubTaskModePanel] BeginTask\n");

       this._controller = this.CreateController(baseStageInfo, scriptContext);

       this._controller.Begin(ControllerDone, null);
        
       this.ShowQuitPanel();
    }
    
    protected void ControllerDone(ITaskController controller) {
        FinishTask();
    }
    
    /// <summary>
    /// Returns before creating anything in study mode. The QuitPanel is created once and reused, so
    /// canQuit is always true when it is passed to Present.
    /// </summary>
    protected void ShowQuitPanel() {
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
        return PlayerData.GlobalData.IsLocked;
    }

    private bool CanQuit() {
       return (IsStudyMode() == false);
    }

    /// <summary>
    /// _isAborting is set only by OnConfirmedQuit and is never cleared here.
    /// </summary>
    protected void FinishTask() {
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
