/*
 * Runs the Gabor contour tutorial through its explanation slide and trials by tapping the engine
 * object, then checks the contour log: a start event, one Field miss, seven Target hits and an end
 * event, in that order.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class GaborContourTutorialTests
{
    [Fact]
    public void T46_GaborContourTutorial_SlideThenTrialsUntilSevenTapsOnTheShapeLogsAndFinishes()
    {
        var scene = new TaskScene(TaskScene.StageInfo<GaborContourTutorialStageInfo>());
        EngineLoop.RunFor(1f);
        GameObject engine = Host.InputScript.Find("GaborContourTutorialEngine");
        Assert.Contains("explanationTitle \"On each screen, tap the Shape as quickly as you can.\"", Host.InputScript.Screen());

        // Off the shape: ignored on the slide, a miss on a trial.
        UiInput.Click(engine, new Vector2(900, 900));
        EngineLoop.RunFor(0.5f);
        UiInput.Click(engine);
        EngineLoop.RunFor(1f);
        // This tap is off the shape during a trial, so it is logged as a Field interaction, the
        // first logged after Start.
        UiInput.Click(engine, new Vector2(900, 900));
        // Seven shape taps, each after 1.5 s of simulated time, bring the tutorial to its end.
        for (int i = 0; i < 7; i++)
        {
            EngineLoop.RunFor(1.5f);
            UiInput.Click(engine);
        }
        Assert.True(scene.RunUntilFinished(5));

        Assert.False(scene.Finished[0].IsAborting);
        var events = SomTaskTests.Events(scene.DataFolder, "ContourLog");
        Assert.Equal("Start", events[0]["Event"].AsString);
        Assert.Equal(new[] { "Field" }.Concat(Enumerable.Repeat("Target", 7)), events.Skip(1).Take(8).Select(e => e["interaction"].AsString));
        Assert.Equal("Circle", events[1]["shape"].AsString);
        Assert.Equal("End", events[9]["Event"].AsString);
    }
}
