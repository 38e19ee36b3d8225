using System.Collections.Generic;
using System.Linq;
using LightJson;
using SimpleStimulusResponse.PART;
using SimpleStimulusResponse.Task.AssetSource.AssetPack;
using UnityEngine;
using Xunit;

/// <summary>
/// T45: the simple stimulus-response stage runs from a battery through its panel and bootstrapper,
/// which hands the data loader the stage's version, practice and volume, up to loading the task
/// data, which is not in this fragment. Then the asset packs' rules.
/// </summary>
public class SimpleStimulusResponseTaskTests
{
    [Fact]
    public void T45_SimpleStimulusResponse_StageConfiguresTheDataLoaderUpToTheAbsentLoading()
    {
        Debug.Logged.Clear();
        var scene = new TaskScene(TaskScene.StageInfo<SimpleStimulusResponseTaskStageInfo>(s =>
        {
            s.VersionToUse = 2;
            s.UsePracticeSet = true;
            s.Volume = 0.5;
        }));
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: SimpleStimulusResponseDataLoader.LoadExtraData"));
        var config = Object.FindObjectOfType<SimpleStimulusResponseTaskModePanel>().extraDataLoader.Config;
        Assert.Equal((2, true, 0.5), (config.versionToUse, config.usePractice, config.downloadVolume));
        Assert.Empty(scene.Finished);
    }

    [Fact]
    public void AssetPacksMapIdsToTheirDownloadedAssetsAndHandThemOutInTurn()
    {
        var resources = JsonValue.Parse("[{\"id\": \"tone\", \"file\": \"a.wav\"}, {\"id\": \"tone\", \"file\": \"b.wav\"}," +
            " {\"id\": \"missing\", \"file\": \"c.wav\"}, {\"id\": \"nofile\"}]").AsJsonArray;
        var videos = new SimpleStimulusResponseVideoAssetPack(new SimpleStimulusResponseAssetPackConfig(),
            new Dictionary<string, string> { ["a.wav"] = "/v/a", ["b.wav"] = "/v/b" }, resources).Initialize();
        Assert.True(videos.ContainsID("tone"));
        Assert.False(videos.ContainsID("missing"));                   // not downloaded: dropped
        Assert.False(videos.ContainsID("nofile"));
        Assert.Equal(new object[] { "/v/a", "/v/b", "/v/a" }, Enumerable.Range(0, 3).Select(_ => videos.GetAsset("tone")));
        Assert.Throws<KeyNotFoundException>(() => videos.GetAsset("missing"));

        Debug.Logged.Clear();
        var labels = new SimpleStimulusResponseLabelAssetPack(new SimpleStimulusResponseAssetPackConfig(),
            JsonValue.Parse("[{\"id\": \"yes\", \"label\": \"Yes\"}, {\"id\": \"no\"}]").AsJsonArray, new JsonArray()).Initialize();
        Assert.Equal("Yes", labels.GetAsset("yes"));
        Assert.Equal("", labels.GetAsset("no"));                       // kept, with an error logged
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "id or label not found for label object");
    }
}
