/*
 * Wires a battery stage into the quiz. BeginTask loads the questions into a fresh data handler and
 * marks it complete before the controller is configured. It then copies the stage's settings into
 * one task config and starts the controller with a callback that advances the battery once the
 * phases finish. Focus changes do nothing.
 */
using BGC.Scripting;
using BGC.UI.Panels;
using CoreKnowledgeBuilder;
using LightJson;
using NewMuri.Core;
using Stimuli;
using UnityEngine;

/// <summary>
/// Panel of CoreKnowledgeBuilderTaskScene, opened by MenuManager.InitiateCoreKnowledgeBuilderTask:
/// reads the questions (the stage's question file, else the one shipped with the scene), runs the
/// quiz phases of the stage, and advances the battery when they are done. Quitting from a round
/// screen aborts the battery there.
/// </summary>
public class CoreKnowledgeBuilderTaskModePanel : ModePanel
{
    /// <summary>
    /// Assigned in the inspector. Besides the quiz screens, it supplies the screen strings and the
    /// fallback question file.
    /// </summary>
    [SerializeField] private CoreKnowledgeBuilderTaskControllerViewElements controllerViewElements;
    /// <summary>
    /// Replaced with a new controller on each BeginTask call.
    /// </summary>
    private CoreKnowledgeBuilderTaskController _controller;

    public void BeginTask(CoreKnowledgeBuilderTaskStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        var data = new CoreKnowledgeBuilderDataHandler();
        // The stage's file is used only when its URL is non-blank. A null QuestionsJson or a blank
        // URL falls back to the scene's TextAsset, whose top-level JSON must be an array.
        data.HandleData(string.IsNullOrWhiteSpace(stageInfo.QuestionsJson?.URL)
            ? JsonValue.Parse(controllerViewElements.questionsJson.text).AsJsonArray
            : stageInfo.QuestionsJson.ProcessedData.AsJsonArray);
        // Completed comes after the single HandleData call, so the handler holds every question
        // before the config references it.
        data.Completed();

        _controller = new CoreKnowledgeBuilderTaskController();
        // The response timeout is cast to float for trialTimeoutTime. A null scriptContext leaves
        // the serialized scripting context null.
        _controller.Configure(new CoreTaskControllerConfig
        {
            ViewElements = controllerViewElements,
            TaskConfig = new CoreKnowledgeBuilderTaskConfig
            {
                data = data,
                stimulusSet = controllerViewElements.stimulusSet,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                enableAssessment = stageInfo.EnableAssessment,
                practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,
                practiceQuestions = stageInfo.PracticeQuestions,
                rounds = stageInfo.Rounds,
                questionsPerRound = stageInfo.QuestionsPerRound,
                startingLevel = stageInfo.StartingLevel,
                passThreshold = stageInfo.PassThreshold,
                failThreshold = stageInfo.FailThreshold,
                TimingConfig = new CoreKnowledgeBuilderTimingConfig { trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime },
                LoggingMeta = new PartLoggingMeta
                {
                    serializedBatteryStageInfo = stageInfo.Serialize(),
                    serializedScriptingContext = scriptContext?.Serialize()
                }
            }
        });
        // The completion argument is ignored; the battery advances however the phases ended.
        _controller.Begin(_ => BatteryManager.AdvanceBatteryStage());
    }

    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
    }
}
