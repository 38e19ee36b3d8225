/*
 * Starts a task from either an assessment or a battery stage, then runs a fixed chain of virtual
 * hooks through which subclasses build and start a task controller. On the assessment path,
 * parameters, scripts, the algorithm and the assessment are initialised in that order on a cloned
 * AssessmentInfo. On the stage path, the stage info is stored and its parameters are initialised.
 * Both paths meet in the private BeginTask. It stores the shared context, mode panel and view
 * elements, then creates the controller inside a callback, which an override may delay. When the
 * controller finishes, FinishTask runs OnTaskFinished and then notifies the mode panel. The static
 * helpers read and write adaptive-algorithm state as JSON in ProfileData under a caller-supplied
 * key.
 */
using System;

using BGC.Parameters;
using BGC.Parameters.Algorithms;
using BGC.Scripting;
using static BGC.Users.PlayerData;
using LightJson;

using Algorithm.AdaptiveDifficultyAlgorithm;

using Stimuli;

using UnityEngine;
using Random = UnityEngine.Random;

public abstract class GeneralTaskBootstrapper
{
    protected TaskPattern.ITaskController controller;

    protected GeneralTaskControllerViewElements dch;

    protected AssessmentInfo assessmentInfo;
    protected GlobalRuntimeContext scriptContext;
    protected GeneralBatteryStageInfo dci;

    /// <summary>The controller view elements (dch), under the name some bootstrappers use.</summary>
    protected GeneralTaskControllerViewElements _viewElements { get => dch; set => dch = value; }

    /// <summary>The battery stage info (dci), under the name some bootstrappers use.</summary>
    protected GeneralBatteryStageInfo _taskStageInfo => dci;

    protected TaskModePanel modePanel;

    /// <summary>
    /// The stage being run (dci) and the scene's controller view elements (dch), by the names some
    /// bootstrappers use.
    /// </summary>
    protected GeneralBatteryStageInfo batteryStageInfo => dci;
    protected GeneralTaskControllerViewElements viewElements => dch;

    /// <summary>
    /// The stage being run (null on the assessment path).
    /// </summary>
    protected GeneralBatteryStageInfo stageInfo => dci;

    /// <summary>
    /// The task's view elements, as task builders take them.
    /// </summary>
    protected TaskPattern.ITaskViewElements viewsConfig => dch;
    protected GeneralTaskControllerViewElements viewElementsParent => dch;

    public virtual void BeginTask(AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext, TaskModePanel modePanel, GeneralTaskControllerViewElements controllerViewElements)
    {
        // Later initialisation runs on the object that Clone returns, not on the caller's
        // argument.
        this.assessmentInfo = assessmentInfo.Clone();
        this.assessmentInfo.InitializeParameters(scriptContext);
        this.assessmentInfo.InitializeScripts(scriptContext);
        // Overrides of InitializeAlgorithm run after parameters and scripts are initialised and
        // before InitializeAssessment.
        InitializeAlgorithm();
        this.assessmentInfo.InitializeAssessment();

        CheckAlgorithmStatus();

        BeginTask(scriptContext, modePanel, controllerViewElements);
    }

    public virtual void BeginTask(GeneralBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext, TaskModePanel modePanel, GeneralTaskControllerViewElements controllerViewElements)
    {
        dci = stageInfo;
        dci.InitializeParameters(scriptContext);
        
        BeginTask(scriptContext, modePanel, controllerViewElements);
    }
    
    private void BeginTask(GlobalRuntimeContext scriptContext, TaskModePanel modePanel, GeneralTaskControllerViewElements controllerViewElements)
    {
        this.scriptContext = scriptContext;
        this.modePanel = modePanel;
        dch = controllerViewElements;

        // On the assessment path dci is never assigned, so overrides of SetContextResources may
        // receive null.
        SetContextResources(dci);
        
        BeforeCreateController();
        // The controller is created and started only when this callback runs. The base hook calls
        // it at once, but an override can call it later or not at all.
        BeforeCreateControllerWithCallback(() =>
        {
            controller = CreateController();
            StartController();
        });
    }

    protected virtual void SetContextResources(GeneralBatteryStageInfo stageInfo){}

    protected virtual void BeforeCreateController() { }
    protected virtual void BeforeCreateControllerWithCallback(Action finishedCallback)
    {
        finishedCallback();
    }

    protected virtual void StartController()
    {
        // The controller's completion value is ignored; any completion leads to FinishTask.
        controller.Begin(__ => FinishTask());
    }

    protected abstract TaskPattern.ITaskController CreateController();

    protected void FinishTask()
    {
        // The subclass hook runs before the mode panel is told that the task is finished.
        OnTaskFinished();
        modePanel.FinishTask();
    }
    
    protected virtual void OnTaskFinished() { }

    public virtual void AbortTask(Action finishCallback)
    {
        // The base abort does no cleanup of its own; it only invokes the callback when one is
        // given.
        finishCallback?.Invoke();
    }
    
    public static JsonValue GetSavedAlgorithmState(string key)
    {
        // A null or empty key, or a key absent from ProfileData, gives a default JsonValue instead
        // of a lookup.
        if (string.IsNullOrEmpty(key))
            return default;
        
        if (ProfileData.HasKey(key))
            return ProfileData.GetJsonValue(key, default);

        return default;
    }

    public static void SaveAlgorithmState(IAdaptiveDifficultyAlgorithm algorithm, string key, System.Collections.Generic.IEnumerable<string> removeProps = null)
    {
        if (string.IsNullOrEmpty(key))
            return;

        // Algorithms that aren't serializable are skipped without saving anything. Each name in
        // removeProps is removed from the serialized object before it is stored under the key.
        if (algorithm is ISerializableAdaptiveDifficultyAlgorithm serAlgorithm)
        {
            var state = serAlgorithm.SerializeState();
            var jsonObject = state.AsJsonObject;
            if (removeProps != null)
            {
                foreach (var prop in removeProps)
                    jsonObject.Remove(prop);
            }

            ProfileData.SetJsonValue(key, jsonObject);
        }
    }
    
    public static void SaveAlgorithmState(IBinaryOutcomeAlgorithm algorithm, string key, System.Collections.Generic.IEnumerable<string> removeProps = null)
    {
        if (string.IsNullOrEmpty(key))
            return;

        // Saves only when the binary-outcome algorithm also implements the serializable adaptive
        // interface; otherwise it behaves as the overload above, plus it logs the JSON.
        if (algorithm is ISerializableAdaptiveDifficultyAlgorithm serAlgorithm)
        {
            var state = serAlgorithm.SerializeState();
            var jsonObject = state.AsJsonObject;
            if (removeProps != null)
            {
                foreach (var prop in removeProps)
                    jsonObject.Remove(prop);
            }

            Debug.Log(jsonObject.ToString());
            
            ProfileData.SetJsonValue(key, jsonObject);
        }
    }

    protected virtual void InitializeAlgorithm() { }
    protected virtual void CheckAlgorithmStatus()
    {
        
    }
    
    
}
