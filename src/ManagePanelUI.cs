using System.Collections.Generic;
using System.Linq;
using BGC.UI.Panels;
using Serialization;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manage screen of the title menu: the shared assessments, the chosen one opened in the
/// assessment editor (Edit), in the stimulus preview (Visualize) or run as a test battery (Test);
/// Back returns to the title screen.
/// </summary>
public class ManagePanelUI : ModePanel
{
    [Header("Manage UI Elements")]
    [SerializeField]
    private Dropdown assessmentDropdown;
    [SerializeField]
    private Button editButton;
    [SerializeField]
    private Button visualizeButton;
    [SerializeField]
    private Button testButton;
    [SerializeField]
    private Button backButton;

    MenuManager menuManager;

    List<string> assessments = new List<string>();

    void Awake()
    {
        editButton.onClick.AddListener(() => menuManager.PushSharedAssessmentToEditor(SelectedAssessment));
        visualizeButton.onClick.AddListener(VisualizePressed);
        testButton.onClick.AddListener(TestPressed);
        backButton.onClick.AddListener(() => menuManager.PopWindowState());
    }

    public void Initialize(MenuManager menuManager)
    {
        this.menuManager = menuManager;
    }

    AssessmentInfo SelectedAssessment => AssessmentSerialization.GetAssessment(assessments[assessmentDropdown.value]);

    async void VisualizePressed()
    {
        await BatteryManager.VisualizeAssessment(SelectedAssessment, menuManager);
    }

    async void TestPressed()
    {
        await BatteryManager.RunTestAssessment(SelectedAssessment, menuManager);
    }

    /// <summary>
    /// Lists the assessments again (an edit may have saved a new one), keeping the choice.
    /// </summary>
    public override void FocusAcquired()
    {
        string chosen = assessments.Count > 0 ? assessments[assessmentDropdown.value] : null;
        assessments = AssessmentSerialization.GetAssessmentNames().ToList();
        assessmentDropdown.ClearOptions();
        assessmentDropdown.AddOptions(assessments);
        assessmentDropdown.SetValueWithoutNotify(System.Math.Max(0, assessments.IndexOf(chosen)));
        assessmentDropdown.RefreshShownValue();

        bool any = assessments.Count > 0;
        editButton.interactable = any;
        visualizeButton.interactable = any;
        testButton.interactable = any;
    }

    public override void FocusLost()
    {
    }
}
