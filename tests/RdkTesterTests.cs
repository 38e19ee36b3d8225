/*
 * Builds an RDK tester stage from the first stage of the example battery. One test runs it in a
 * TaskScene until quit; the other runs RdkSimulation twice with the same config and seed and
 * compares the final frames.
 */
using System.IO;
using System.Linq;
using BGC.Parameters;
using LightJson;
using RDK;
using Stimuli;
using UnityEngine;
using Xunit;

public class RdkTesterTests
{
    /// <summary>The example battery's tester stage: 0.5 s of Movshon-Newsome dots, seed 7.</summary>
    private static RdkTesterStageInfo ExampleStage()
    {
        string path = Path.Combine(Host.Program.RepoRoot(), "host/examples/RdkTester/Batteries/RdkTester.json");
        var stage = new RdkTesterStageInfo();
        // Only Stages[0] is read; the stage deserializes from that object.
        stage.Deserialize(JsonValue.Parse(File.ReadAllText(path))["Stages"][0].AsJsonObject);
        return stage;
    }

    [Fact]
    public void S16_RdkTester_RunsTheKinematogramUntilQuitThenTheBatteryAdvances()
    {
        var scene = new TaskScene(ExampleStage());

        // Four runs of 0.5 s, each restarted when it ends.
        EngineLoop.RunFor(2f);
        Assert.Contains("RdkTesterModePanel/titleText \"RDK Tester\"", Host.InputScript.Screen());
        Assert.Empty(scene.Finished);
        // No exception is logged across the repeated runs.
        Assert.DoesNotContain(Debug.Logged, l => l.type == LogType.Exception);
        TaskScene.Click("RdkTesterModePanel/quitButton");

        Assert.True(scene.RunUntilFinished(2));
        Assert.False(scene.Finished[0].IsAborting);
    }

    [Fact]
    public void SimulationOfASeedRepeatsAndEndsAfterTheDurationsUpdates()
    {
        RdkTesterStageInfo stage = ExampleStage();
        Assert.IsType<MovshonNewsomeOption>(stage.MotionAlgorithm);
        // Initializes and advances until IsComplete, which must take exactly 30 frames, and
        // returns the last frame's dots.
        DotSnapshot[] Run(RdkSimulation sim)
        {
            sim.Initialize(stage.BuildConfig(), stage.Seed);
            DotSnapshot[] last = null;
            int steps = 0;
            for (; !sim.IsComplete; steps++) last = sim.AdvanceFrame().ToArray();
            Assert.Equal(30, steps);
            return last;
        }

        var a = new RdkSimulation();
        DotSnapshot[] first = Run(a);
        // The same seed must give the same final snapshot, compared element by element.
        Assert.Equal(first, Run(new RdkSimulation()));
        // Re-randomize keeps every dot inside the aperture.
        Assert.All(first, d => Assert.True(Mathf.Sqrt(d.X * d.X + d.Y * d.Y) <= a.StimulusRadiusPixels + 1e-3f));
    }
}
