/*
 * Tests the pod initialization stage and the pod calibration view by driving Unity scenes through
 * the engine loop and reading private UI fields by reflection. The initialization tests wrap a
 * PodInitializationStageInfo in a TaskScene. They seed its data folder with the example's Devices
 * and Calibration files or leave it bare, then advance simulated time, click buttons by name and
 * check the panel's message and button panels. The calibration test loads the view scene into a
 * fresh program and gives the row prefab three Text cells so that every table row can be read back
 * as text.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using BGC.Audio.Audiometry;
using LightJson;
using Pod;
using Stimuli.Pod;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PodTests
{
    /// <summary>
    /// Folder of example files, resolved once from the repository root; CopyExample copies from it
    /// and Json reads from its Calibration subfolder.
    /// </summary>
    static readonly string Example = Path.Combine(Host.Program.RepoRoot(), "host", "examples", "PodInitialization");

    /// <summary>
    /// Copies only the top-level files of each named folder, since Directory.GetFiles does not
    /// recurse. File.Copy without overwrite throws if a file is already there, so each folder
    /// should go once into a fresh data folder.
    /// </summary>
    static void CopyExample(string data, params string[] folders)
    {
        foreach (string folder in folders)
        {
            Directory.CreateDirectory(Path.Combine(data, folder));
            foreach (string file in Directory.GetFiles(Path.Combine(Example, folder)))
            {
                System.IO.File.Copy(file, Path.Combine(data, folder, Path.GetFileName(file)));
            }
        }
    }

    /// <summary>
    /// Runs the player loop on a thread of its own, as the host's main thread is: a test thread is a
    /// pool thread, whose Task.Run work (the panel's pod attempt) would wait in its local queue, out
    /// of the pod stand-in's sight, while simulated time ran on.
    /// </summary>
    static void OnMainThread(System.Action body)
    {
        // Captured on the worker thread and rethrown after Join with its original stack trace, so
        // a failing assertion inside body fails this test instead of going unhandled on a raw
        // thread, which would end the process.
        System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
        var thread = new System.Threading.Thread(() =>
        {
            try { body(); }
            catch (System.Exception e) { failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e); }
        });
        thread.Start();
        thread.Join();
        failure?.Throw();
    }

    /// <summary>
    /// Finds only private instance fields declared on the runtime type itself, not on its base
    /// classes. A wrong name makes GetField return null, and GetValue then throws
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    [Fact]
    public void T47_PodInitialization_FailsToConnectThenRetrySucceedsAndTheBatteryGoesOn() => OnMainThread(() =>
    {
        // Copying Devices and Calibration gives the stage a calibration profile, so the panel gets
        // as far as a connection attempt. Compare the next test, which copies nothing and stops at
        // the missing profile.
        var scene = new TaskScene(TaskScene.StageInfo<PodInitializationStageInfo>(), data => CopyExample(data, "Devices", "Calibration"));
        // Two simulated seconds give the first connection attempt time to fail and show the retry
        // panel.
        EngineLoop.RunFor(2);
        var panel = Object.FindObjectOfType<PodInitializationPanelUI>();
        Assert.StartsWith("Could not connect to the pod.", Field<Text>(panel, "messageText").text);
        Assert.True(Field<GameObject>(panel, "retryButtonPanel").activeSelf);

        TaskScene.Click("retryButton");
        EngineLoop.RunFor(1.5f);
        Assert.Equal("Pod initialization successful.", Field<Text>(panel, "messageText").text);
        Assert.True(PodManager.Initialized);
        // RunUntilFinished returns false if the stage has not ended within 5 s. IsAborting false
        // shows that the battery went on rather than being aborted.
        Assert.True(scene.RunUntilFinished(5));
        Assert.False(scene.Finished[0].IsAborting);
    });

    [Fact]
    public void PodInitializationWithoutACalibrationProfileOffersOnlyAbort()
    {
        // Without the prepare callback the data folder holds no calibration, so only abort is
        // offered.
        var scene = new TaskScene(TaskScene.StageInfo<PodInitializationStageInfo>());
        EngineLoop.RunFor(1);
        var panel = Object.FindObjectOfType<PodInitializationPanelUI>();
        Assert.Equal("No pod calibration found.", Field<Text>(panel, "messageText").text);
        Assert.True(Field<GameObject>(panel, "abortButtonPanel").activeSelf);
        Assert.False(Field<GameObject>(panel, "retryButtonPanel").activeSelf);

        TaskScene.Click("abortButton");
        Assert.True(scene.RunUntilFinished(2));
        Assert.True(scene.Finished[0].IsAborting);
    }

    static (ViewPodCalibrationPanel panel, Transform table) CalibrationPanel()
    {
        // A unique temp folder (the "N" format is 32 hex digits without hyphens) keeps each call's
        // program state apart.
        TaskScene.FreshProgram(Path.Combine(Path.GetTempPath(), "pod-view-" + System.Guid.NewGuid().ToString("N")));
        SceneManager.LoadScene("PodViewCalibrationScene");
        // One step lets the loaded scene's objects exist before FindObjectOfType looks for the
        // panel.
        EngineLoop.Step();
        var panel = Object.FindObjectOfType<ViewPodCalibrationPanel>();
        var row = Field<GameObject>(panel, "freqRowPrefab");
        // The three Text cells must be on the prefab before any View call, so that every row
        // cloned from it has children 0 to 2 for Rows to read.
        for (int i = 0; i < 3; i++)
        {
            new GameObject("Cell" + i, typeof(Text)).transform.SetParent(row.transform, false);
        }
        return (panel, Field<RectTransform>(panel, "tableContent"));
    }

    /// <summary>
    /// Joins the three cells of each active row, e.g. "50 dB | -32.0 dB | -31.6 dB". Inactive rows
    /// are skipped, so hidden rows do not count.
    /// </summary>
    static string[] Rows(Transform table) => Enumerable.Range(0, table.childCount).Select(table.GetChild)
        .Where(r => r.gameObject.activeSelf)
        .Select(r => string.Join(" | ", Enumerable.Range(0, 3).Select(i => r.GetChild(i).GetComponent<Text>().text))).ToArray();

    static JsonObject Json(string name) => JsonValue.Parse(System.IO.File.ReadAllText(Path.Combine(Example, "Calibration", name))).AsJsonObject;

    // Nothing in the program opens the calibration view with a profile: this test stays as the short
    // example of that view.
    [Fact]
    public void CalibrationTablesShowLevelsAndColourTheLargestErrorAtTheThreshold()
    {
        var (panel, table) = CalibrationPanel();
        var current = new CalibrationProfile(Json("CalibrationProfile.json"));
        var frequencies = Field<Dropdown>(panel, "frequencyDropdown");
        var largestError = Field<Text>(panel, "largestErrorText");

        panel.ViewSingleCalibration(current);
        Assert.Equal(new[] { "1000 Hz", "4000 Hz" }, frequencies.options.Select(o => o.text));
        Assert.Equal(new[] { "50 dB | -32.0 dB | -31.6 dB", "60 dB | -21.9 dB [10.1] | -21.5 dB [10.1]", "70 dB | -12.0 dB [9.9] | -12.1 dB [9.4]" }, Rows(table));
        // The largest error is 0.6 dB, shown green; at index 1 it is 3.2 dB, shown red. So the
        // colour threshold lies between these two values.
        Assert.Equal(("0.6 dB", Color.green), (largestError.text, largestError.color));
        // Setting Dropdown.value raises its change callback at once, so the table is redrawn
        // before the next assertion without stepping the loop.
        frequencies.value = 1;
        Assert.Equal(("3.2 dB", Color.red), (largestError.text, largestError.color));

        // The earlier profile lacks 4000 Hz: the comparison offers only the frequency both hold.
        panel.ViewCompareCalibration(current, new CalibrationProfile(Json("Previous.json")));
        Assert.Equal(new[] { "1000 Hz" }, frequencies.options.Select(o => o.text));
        Assert.Equal(new[] { "50 dB | 0.5 dB | 0.4 dB", "60 dB | 0.4 dB | 0.1 dB", "70 dB | 0.8 dB | -0.1 dB" }, Rows(table));

        panel.ViewValidation(new ValidationResults(Json("Validation.json")));
        frequencies.value = 1;
        Assert.Equal(new[] { "60 dB | 62.6 dB [2.6] | 60.1 dB [0.1]", "70 dB | n/a | 70.2 dB [0.2]" }, Rows(table));
        Assert.Equal(("2.6 dB", Color.red), (largestError.text, largestError.color));

        // A validation file without broadband results shows no broadband rows.
        var noBroadband = Json("Validation.json");
        noBroadband.Remove("Broadband");
        panel.ViewValidation(new ValidationResults(noBroadband));
        // Rows counts only active children, so an empty result means no visible rows even if row
        // objects remain.
        Field<Dropdown>(panel, "typeDropdown").value = 2;
        Assert.Empty(Rows(table));
    }
}
