/*
 * Runs a video stage from a battery. With the example clip copied into the data folder, the stage
 * ends by itself after the clip's length. With a missing file it never finishes and logs an open
 * error.
 */
using System.IO;
using Stimuli;
using UnityEngine;
using Xunit;

public class VideoTaskTests
{
    private static VideoTaskStageInfo Stage(string url) => TaskScene.StageInfo<VideoTaskStageInfo>(s => s.Video.URL = url);

    [Fact]
    public void S15_Video_PlaysTheFileToItsEndThenTheBatteryAdvances()
    {
        var scene = new TaskScene(Stage("Videos/intro.mp4"), data =>
        {
            Directory.CreateDirectory(Path.Combine(data, "Videos"));
            File.Copy(Path.Combine(Host.Program.RepoRoot(), "host/examples/VideoTask/Videos/intro.mp4"), Path.Combine(data, "Videos/intro.mp4"));
        });
        float start = Time.time;

        // The example file's movie header gives 3 s.
        EngineLoop.RunFor(2.5f);
        // At 2.5 s, short of the 3 s clip, the stage must still be running.
        Assert.Empty(scene.Finished);
        Assert.True(scene.RunUntilFinished(5));
        Assert.False(scene.Finished[0].IsAborting);
        // The 3 to 4.5 s window allows for the time after the clip before the battery ends.
        Assert.InRange(Time.time - start, 3f, 4.5f);
    }

    [Fact]
    public void VideoThatCannotBeOpenedLeavesTheStageWaiting()
    {
        var scene = new TaskScene(Stage("Videos/missing.mp4"));

        // RunUntilFinished returns false here because 10 simulated seconds pass with the battery
        // still running.
        Assert.False(scene.RunUntilFinished(10));
        Assert.Contains(Debug.Logged, l => l.message.Contains("Cannot open media"));
    }
}
