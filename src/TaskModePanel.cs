using System;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Users;
using EFMat;
using Stimuli;
using UnityEngine;

/// <summary>
/// The panel of a task scene whose task a bootstrapper builds and runs. The battery runner starts
/// it as the scene's entry point (Setup, SetBootstrapper, BeginTask); the menu starts it with
/// BeginTask(stageInfo, scriptContext, bootstrapper). An AssessmentInfo goes down the
/// bootstrapper's assessment path, any other stage info down its stage path. The bootstrapper calls
/// FinishTask when the task is done; a confirmed quit aborts the task through the bootstrapper
/// first. Either way the finish callback is called once.
/// </summary>
public class TaskModePanel : ModePanel, IBatteryStageEntryPoint
{
    [SerializeField]
    protected GeneralTaskControllerViewElements controllerViewElements;

    [SerializeField]
    protected QuitPanelViewElements quitPanelViewElements;
    protected QuitPanel _quitPanel;

    protected GeneralTaskBootstrapper bootstrapper;
    protected GlobalRuntimeContext scriptContext;
    protected Guid contextId;
    protected Action<FinishBatteryStageParams> finishCallback;

    protected bool _isAborting;
    private bool _hasFinished;

    public void Setup(Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback)
    {
        this.contextId = contextId;
        this.scriptContext = scriptContext;
        this.finishCallback = finishCallback;
    }

    public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper)
    {
        this.bootstrapper = bootstrapper;
    }

    /// <summary>
    /// Hands the stage to the bootstrapper, then offers the quit panel. Throws
    /// InvalidOperationException when no bootstrapper was set.
    /// </summary>
    public void BeginTask(GeneralBatteryStageInfo stageInfo)
    {
        if (bootstrapper == null)
        {
            throw new InvalidOperationException($"{name} has no bootstrapper to run \"{stageInfo.DisplayName}\".");
        }
        _isAborting = false;
        _hasFinished = false;

        if (stageInfo is AssessmentInfo assessmentInfo)
        {
            bootstrapper.BeginTask(assessmentInfo, scriptContext, this, controllerViewElements);
        }
        else
        {
            bootstrapper.BeginTask(stageInfo, scriptContext, this, controllerViewElements);
        }
        ShowQuitPanel();
    }

    public void BeginTask(GeneralBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext, GeneralTaskBootstrapper bootstrapper)
    {
        this.scriptContext = scriptContext;
        this.bootstrapper = bootstrapper;
        BeginTask(stageInfo);
    }

    /// <summary>
    /// Shows the quit panel when quitting is allowed.
    /// </summary>
    protected virtual void ShowQuitPanel()
    {
        bool canQuit = CanQuit();
        if (!canQuit)
        {
            return;
        }
        if (_quitPanel == null)
        {
            _quitPanel = new QuitPanel();
        }
        _quitPanel.Present(canQuit, quitPanelViewElements, OnConfirmedQuit);
    }

    /// <summary>
    /// Quitting is allowed unless the device is locked to a study.
    /// </summary>
    protected virtual bool CanQuit()
    {
        return !PlayerData.GlobalData.IsLocked;
    }

    /// <summary>
    /// Aborts the task through the bootstrapper, which finishes the stage as aborted once its own
    /// cleanup is done. Ignored once the task is aborting or finished.
    /// </summary>
    public void OnConfirmedQuit()
    {
        if (_isAborting || _hasFinished)
        {
            return;
        }
        _isAborting = true;
        bootstrapper.AbortTask(FinishTask);
    }

    /// <summary>
    /// Reports the end of the stage, aborted or not, to the finish callback; only the first call
    /// counts.
    /// </summary>
    public void FinishTask()
    {
        if (_hasFinished)
        {
            return;
        }
        _hasFinished = true;

        if (finishCallback == null)
        {
            Debug.LogError($"{name} finished its task but was given no finish callback, so nothing is told.");
            return;
        }
        finishCallback(new FinishBatteryStageParams()
        {
            Sender = this,
            IsAborting = _isAborting
        });
    }

    public override void FocusAcquired() { }

    public override void FocusLost() { }
}
