/*
 * Runs the direction task inside a game scene. The controller gets a gamified task builder that
 * shares its view elements and config, and starting or aborting is handed to GameSceneManager.
 */
using System;
using DirectionTask;
using DirectionTask.Input;
using TaskPattern;
using UnityEngine;

public class GamifiedDirectionTaskBootstrapper : DirectionTaskBootstrapper
{
    protected override ITaskController CreateController()
    {
        var config = new DirectionTaskControllerConfig
        {
            viewElements = (DirectionTaskControllerViewElements)dch,
            taskConfig = CreateTaskConfig(),
        };

        return new DirectionTaskController
        {
            tasksBuilder = new GamifiedDirectionTaskTasks()
            {
                ViewElements = config.viewElements,
                TaskConfig = config.taskConfig,
            }
        }.Configure(config);
    }

    protected override void StartController()
    {
        // Throws if stageInfo does not implement IGamifiedTaskStageInfo; FinishTask runs on
        // completion and the mode panel's quit handler runs on quit.
        GameSceneManager.BeginTask(
            (IGamifiedTaskStageInfo)stageInfo,
            taskConfig,
            controller,
            FinishTask,
            modePanel.OnConfirmedQuit
        );
    }
    
    public override void AbortTask(Action finishCallback)
    {
        GameSceneManager.AbortTask(finishCallback);
    }
}
