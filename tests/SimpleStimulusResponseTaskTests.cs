/*
 * Runs the simple stimulus-response example folder, reads every SimpleStimulusResponse log file in
 * name order plus the battery log, and checks the events, stimuli, scoring and summary counts. It
 * then builds the video and label asset packs straight from JSON resource arrays and checks which
 * ids each keeps and what it returns for them.
 */
using System.Collections.Generic;
using System.Linq;
using LightJson;
using SimpleStimulusResponse.Task.AssetSource.AssetPack;
using UnityEngine;
using Xunit;

/// <summary>
/// T45: the simple stimulus-response stage runs from its example folder as the host runs it: the
/// data loader reads the task data version, the practice and assessment trials take the answers,
/// and the stage's log and the battery log hold them. Then the asset packs' rules.
/// </summary>
public class SimpleStimulusResponseTaskTests
{
    [Fact]
    public void T45_SimpleStimulusResponse_StageLoadsItsDataVersionAndScoresTheAnswers()
    {
        // RunExample copies the example into a fresh temporary data folder and plays its
        // input.txt; every log below is read from the folder it returns.
        string data = SomTaskTests.RunExample("SimpleStimulusResponseTask");
        var events = SomTaskTests.AllEvents(data, "SimpleStimulusResponse");
        // Two Begin/End pairs show that one log file is written per phase; AllEvents joins them in
        // file-name order, so the one-trial pair comes before the three-trial pair.
        Assert.Equal(new[] { "Begin", "Trial", "End", "Begin", "Trial", "Trial", "Trial", "End" }, events.Select(e => e["Event"].AsString));
        // Only the first Begin event is checked for the study, version name and version number.
        Assert.Equal(("demo", "Sounds and words", 1), (events[0]["study"].AsString, events[0]["versionName"].AsString, events[0]["version"].AsInteger));
        var trials = events.Where(e => e["Event"].AsString == "Trial").ToArray();
        Assert.Equal(new[] { "cup", "tone", "cat", "pen" }, trials.Select(t => t["Stimulus"].AsString));
        // Read with the next line: cup and tone are right, cat is wrong, and pen timed out and
        // also counts as not correct. The last three trials (one right, one wrong, one timed out)
        // give the 1, 1, 1 checked in the summary.
        Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        // Only the last Battery event is read, so any earlier summaries in that log go unchecked.
        var summary = SomTaskTests.Events(data, "Battery").Last()["Data"];
        Assert.Equal(("Simple Stimulus Response", "Assessment", 1, 1, 1), (summary["Battery"].AsString, summary["Phase"].AsString,
            summary["NumCorrect"].AsInteger, summary["NumIncorrect"].AsInteger, summary["NoResponse"].AsInteger));
    }

    [Fact]
    public void AssetPacksMapIdsToTheirDownloadedAssetsAndHandThemOutInTurn()
    {
        // Two resources share the id "tone", c.wav has no downloaded path, and "nofile" has no
        // file field.
        var resources = JsonValue.Parse("[{\"id\": \"tone\", \"file\": \"a.wav\"}, {\"id\": \"tone\", \"file\": \"b.wav\"}," +
            " {\"id\": \"missing\", \"file\": \"c.wav\"}, {\"id\": \"nofile\"}]").AsJsonArray;
        // The dictionary maps file names to downloaded paths; c.wav is missing from it.
        var videos = new SimpleStimulusResponseVideoAssetPack(new SimpleStimulusResponseAssetPackConfig(),
            new Dictionary<string, string> { ["a.wav"] = "/v/a", ["b.wav"] = "/v/b" }, resources).Initialize();
        Assert.True(videos.ContainsID("tone"));
        Assert.False(videos.ContainsID("missing"));                   // not downloaded: dropped
        Assert.False(videos.ContainsID("nofile"));
        // Three calls for "tone" give a, b, a: the pack hands out an id's assets in resource order
        // and wraps after the last.
        Assert.Equal(new object[] { "/v/a", "/v/b", "/v/a" }, Enumerable.Range(0, 3).Select(_ => videos.GetAsset("tone")));
        Assert.Throws<KeyNotFoundException>(() => videos.GetAsset("missing"));

        // Debug.Logged is shared, so it is cleared for the Contains check below to see only this
        // pack's messages.
        Debug.Logged.Clear();
        var labels = new SimpleStimulusResponseLabelAssetPack(new SimpleStimulusResponseAssetPackConfig(),
            JsonValue.Parse("[{\"id\": \"yes\", \"label\": \"Yes\"}, {\"id\": \"no\"}]").AsJsonArray, new JsonArray()).Initialize();
        Assert.Equal("Yes", labels.GetAsset("yes"));
        Assert.Equal("", labels.GetAsset("no"));                       // kept, with an error logged
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message == "id or label not found for label object");
    }
}
