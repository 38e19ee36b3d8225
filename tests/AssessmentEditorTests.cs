using System;
using System.IO;
using System.Linq;
using Serialization;
using Stimuli;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The assessment editor and the stimulus preview, opened from a started program as the manage
/// screen (not in this fragment) would open them.
/// </summary>
public class AssessmentEditorTests
{
    static string Screen => Host.InputScript.Screen();

    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    /// <summary>
    /// Starts the program on a data folder holding the standard assessment DemoTone and logs the
    /// operator in.
    /// </summary>
    static (string data, MenuManager menu) StartProgram()
    {
        string data = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "Assessments/Standard"));
        File.WriteAllText(Path.Combine(data, "Assessments/Standard/DemoTone.json"), "{\"Name\": \"DemoTone\"}");
        TaskScene.FreshProgram(data);
        AssessmentSerialization.DeserializeAll();
        SceneManager.LoadScene(Host.SceneRegistry.FirstScene);
        EngineLoop.RunFor(0.5f);
        UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find("userNameField"), "operator");
        TaskScene.Click("logInButton");
        Assert.True(Shows("TitleScreenUI"));
        return (data, UnityEngine.Object.FindObjectOfType<MenuManager>());
    }

    [Fact]
    public void S14_AssessmentEditor_SavesTheCloneWithTheOverwritePromptsAndLeaves()
    {
        var (data, menu) = StartProgram();
        menu.PushSharedAssessmentToEditor(AssessmentSerialization.GetAssessment("DemoTone"));
        Assert.True(Shows("AssessmentSettingsUI/saveButton"));

        // The standard assessment is locked: saving asks first.
        TaskScene.Click("AssessmentSettingsUI/saveButton");
        Assert.True(Shows("modalDialog/Title \"Overwrite Standard Assessment?\""));
        TaskScene.Click("modalDialog/Overwrite");
        Assert.True(Shows("successfully overwritten"));
        TaskScene.Click("modalDialog/OK");
        Assert.Equal("DemoTone", LightJson.JsonValue.Parse(File.ReadAllText(Path.Combine(data, "Assessments/DemoTone.json")))["Name"].AsString);

        // Now a saved one of that name: asked again; Cancel keeps it.
        TaskScene.Click("AssessmentSettingsUI/saveButton");
        Assert.True(Shows("modalDialog/Title \"Overwrite Assessment?\""));
        TaskScene.Click("modalDialog/Cancel");

        // Nothing unsaved: Done leaves the editor.
        TaskScene.Click("AssessmentSettingsUI/cancelButton");
        Assert.True(EngineLoop.RunUntil(() => !Screen.Contains("AssessmentSettingsUI"), 3));
    }

    [Fact]
    public void AnAssessmentWithoutANameIsNotSaved()
    {
        var (data, menu) = StartProgram();
        menu.PushSharedAssessmentToEditor(new AssessmentInfo());
        Assert.True(Shows("AssessmentSettingsUI/saveButton"));

        TaskScene.Click("AssessmentSettingsUI/saveButton");
        EngineLoop.RunFor(0.5f);
        Assert.Contains(Debug.Logged, l => l.message.Contains("Unexpected SaveDataResult: None"));
        Assert.Empty(Directory.GetFiles(Path.Combine(data, "Assessments")));
    }

    [Fact]
    public void S13_StimulusPreview_FromTheEditorShowsTheAssessmentAndCloseReturns()
    {
        var (_, menu) = StartProgram();
        menu.PushSharedAssessmentToEditor(AssessmentSerialization.GetAssessment("DemoTone"));
        Assert.True(Shows("AssessmentSettingsUI/visualizeButton"));

        TaskScene.Click("AssessmentSettingsUI/visualizeButton");
        // The test battery first warns that the assessment had no level regulation.
        Assert.True(Shows("\"Level Regulation Warning\""));
        TaskScene.Click("InstructionsPanelUI/continueButton");
        Assert.True(Shows("VisualizationPanelUI/visualizationTitle \"DemoTone\""));
        // The stimulus synthesis is not in this fragment, nor any task configuration: the preview
        // stops after its title, and Close still ends the test battery.
        TaskScene.Click("VisualizationPanelUI/closeButton");
        Assert.True(Shows("AssessmentSettingsUI/saveButton"));
        Assert.DoesNotContain("VisualizationPanelUI", Screen);
    }
}
