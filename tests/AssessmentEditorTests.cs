using System.IO;
using System.Linq;
using Serialization;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// The assessment editor and the stimulus preview, opened from a started program's Manage window.
/// </summary>
public class AssessmentEditorTests
{
    static string Screen => Host.InputScript.Screen();

    static bool Shows(string text, float seconds = 5) => EngineLoop.RunUntil(() => Screen.Contains(text), seconds);

    /// <summary>
    /// Starts the program on a data folder holding the standard assessment DemoTone, logs the
    /// operator (an admin) in and opens Manage.
    /// </summary>
    static string StartProgram()
    {
        string data = ShellTests.StartProgram(
            ("Assessments/Standard/DemoTone.json", "{\"Name\": \"DemoTone\"}"),
            ("Users/operator.json", "{\"AdminAccess\": true}"));
        AssessmentSerialization.DeserializeAll();
        UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find("userNameField"), "operator");
        TaskScene.Click("logInButton");
        Assert.True(Shows("TitleScreenUI"));
        TaskScene.Click("manageButton");
        Assert.True(Shows("ManagePanelUI/assessmentDropdown [dropdown 0 of DemoTone]"));
        return data;
    }

    [Fact]
    public void S14_AssessmentEditor_SavesTheCloneWithTheOverwritePromptsAndLeaves()
    {
        string data = StartProgram();
        TaskScene.Click("editButton");
        Assert.True(Shows("generalSettingsPanel/widgetArea/Name/Input [input \"DemoTone\"]"));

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
        Assert.True(Shows("ManagePanelUI/editButton"));
        Assert.DoesNotContain("AssessmentSettingsUI", Screen);
    }

    [Fact]
    public void AnAssessmentWithoutANameIsNotSaved()
    {
        string data = StartProgram();
        TaskScene.Click("editButton");
        Assert.True(Shows("AssessmentSettingsUI/saveButton"));

        UnityEngine.EventSystems.UiInput.Type(Host.InputScript.Find("widgetArea/Name/Input"), "");
        TaskScene.Click("AssessmentSettingsUI/saveButton");
        EngineLoop.RunFor(0.5f);
        Assert.Contains(Debug.Logged, l => l.message.Contains("Unexpected SaveDataResult: None"));
        Assert.Empty(Directory.GetFiles(Path.Combine(data, "Assessments")));
    }

    [Fact]
    public void S13_StimulusPreview_FromManageShowsTheAssessmentAndCloseReturns()
    {
        StartProgram();
        TaskScene.Click("ManagePanelUI/visualizeButton");
        // The test battery first warns that the assessment had no level regulation.
        Assert.True(Shows("\"Level Regulation Warning\""));
        TaskScene.Click("InstructionsPanelUI/continueButton");
        Assert.True(Shows("VisualizationPanelUI/visualizationTitle \"DemoTone\""));
        // The stimulus synthesis is not in this fragment, nor any task configuration: the preview
        // stops after its title, and Close still ends the test battery.
        TaskScene.Click("VisualizationPanelUI/closeButton");
        Assert.True(Shows("ManagePanelUI/visualizeButton"));
        Assert.DoesNotContain("VisualizationPanelUI", Screen);
    }
}
