/*
 * Starts a NewDmccSternberg stage with tutorial, practice and remedial off and checks its quit
 * panel. Confirming before quit is pressed, and cancelling a quit, leave the battery running. Quit
 * followed by confirm ends it as aborted.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>Rules the task loop rests on, through the NewDmccSternberg scene.</summary>
public class TaskLoopRuleTests
{
    const string Panel = "NewDmccSternbergTaskModePanel/";

    static TaskScene StartSternberg(System.Action<NewDmccSternbergTaskStageInfo> set)
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewDmccSternbergTaskStageInfo>(s =>
        {
            // The three-second response timeout applies unless the test's own setter changes it.
            s.ResponseTimeoutTime = 3;
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            set(s);
        }));
        // One simulated second lets the stage bring up its panel before any click.
        EngineLoop.RunFor(1);
        return scene;
    }

    [Fact]
    public void ConfirmedQuitEndsTheStageAsAbortedAndCancelKeepsItRunning()
    {
        var scene = StartSternberg(s => { });
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        TaskScene.Click(Panel + "quitPanelViewElements/quitButton");
        TaskScene.Click(Panel + "quitPanelViewElements/cancelButton");
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        EngineLoop.RunFor(1);
        Assert.Empty(scene.Finished);

        TaskScene.Click(Panel + "quitPanelViewElements/quitButton");
        TaskScene.Click(Panel + "quitPanelViewElements/confirmButton");
        // Finished reports aborting because the End marker stage never began.
        Assert.True(scene.Finished.Single().IsAborting);
    }
}
