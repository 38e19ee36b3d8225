/*
 * Base panel that runs an EFMat task as a battery stage. A task starts either from the battery
 * through Setup and then BeginTask, or, when an EFMatRouter object exists at Start, through
 * BeginRouted with a stage info from CreateAStageInfo. Both paths reach BeginEFMatTask, which
 * stores the stage and context, asks the subclass for a controller and starts it with
 * ControllerDone. FinishTask then hands the outcome to the router, else to the Setup callback,
 * else to BatteryManager.
 */
using UnityEngine;
using BGC.UI.Panels;
using TaskPattern;
using Stimuli;
using EFMat;
using BGC.Scripting;

public class EFMatTaskModePanel : ModePanel, IBatteryStageEntryPoint
{
    public bool useEngine = false;
    // Session
    // Quit Panel
    [SerializeField]
    protected QuitPanelViewElements quitPanelViewElements;
    protected QuitPanel _quitPanel;
    protected bool _isAborting;
    protected GeneralBatteryStageInfo baseStageInfo;
    protected GlobalRuntimeContext scriptContext;
    protected EFMatLoggingMeta _loggingMeta;
    public EFMatRouter Router { get; protected set;}

    protected System.Guid contextId;
    protected System.Action<FinishBatteryStageParams> finishCallback = null;

    protected EFMatGeneralTaskController _controller;
    protected bool _partHasBegun;

    /// <summary>
    /// Stores the callback and context used later; BeginEFMatTask overwrites scriptContext again
    /// when it runs.
    /// </summary>
    public void Setup(System.Guid contextId, GlobalRuntimeContext scriptContext, System.Action<FinishBatteryStageParams> finishCallback)
    {
        this.contextId = contextId;
        this.scriptContext = scriptContext;
        this.finishCallback = finishCallback;
    }

    public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper)
    {

    }


    public void BeginTask(GeneralBatteryStageInfo baseStageInfo) 
    {
        this.baseStageInfo = baseStageInfo;
        DoBeginTask(baseStageInfo);
    }

    protected virtual void DoBeginTask(GeneralBatteryStageInfo baseStageInfo)
    {
        // Uses the scriptContext stored by Setup, so Setup must run before BeginTask.
        _loggingMeta = new EFMatLoggingMeta()
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    #region Task Hierarchy
    private void Start()
    {
        Router = FindRouter();
        if(Router != null)
        {
            BeginRouted();
        }
    }

    protected virtual void BeginRouted()
    {
        CreateAStageInfo();
        var stageInfo = CreateAStageInfo();
        BeginEFMatTask(stageInfo, null);
    }

    /// <summary>
    /// The base returns null; overrides supply the stage info for a routed start.
    /// </summary>
    protected virtual GeneralBatteryStageInfo CreateAStageInfo()
    {
        return null;
    }

    protected void BeginEFMatTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        this.baseStageInfo = baseStageInfo;
        this.scriptContext = scriptContext;
        
        // The base CreateController returns null, so a subclass must override it before
        // BeginController can call Begin on the result.
        _controller = CreateController();
        BeginController();
        ShowQuitPanel();
    }

    protected virtual void BeginController()
    {
        _controller.Begin(ControllerDone);
    }

    protected virtual EFMatGeneralTaskController CreateController()
    {
        return null;
    }

    protected virtual EFMatRouter FindRouter()
    {
        // Looks the object up by exact GameObject name; a missing object or component means no
        // router and no automatic start.
        var go = GameObject.Find("EFMatRouter");
        if(go == null) return null;
        return go.GetComponent<EFMatRouter>();
    }
    #endregion // Task Hierarchy

    #region Task Session
    public void BeginTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    protected virtual void ControllerDone(ITaskController controller)
    {
        FinishTask();
    }

    protected virtual void ShowQuitPanel()
    {
        bool allowed = CanQuit();
        // Creates a single QuitPanel lazily and reuses it on later calls.
        if(_quitPanel == null)
        {
            _quitPanel = new QuitPanel();
        }
    }

    protected virtual void OnConfirmedQuit()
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
        // IsStudyMode reads the same flag, so this returns false exactly when the global data is
        // locked.
        if(BGC.Users.PlayerData.GlobalData.IsLocked) return false;
        if(IsStudyMode()) return false;
        return true;
    }

    protected virtual void FinishTask()
    {
        // The outcome goes first to a router-managed controller, then to the Setup callback, then
        // to the global BatteryManager. _isAborting is set only by OnConfirmedQuit and picks abort
        // over advance.
        if(_controller.RouterHandlesTaskDone())
        {
            _controller.RoutedTaskDone(_isAborting);
        }
        else if(finishCallback != null)
        {
            finishCallback(new FinishBatteryStageParams()
            {
                Sender = this,
                IsAborting = _isAborting
            });
        }
        else 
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
    }
    #endregion // Task Session
    
    public override void FocusAcquired() {}

	public override void FocusLost() {}
}
