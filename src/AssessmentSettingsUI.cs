/*
 * Edits a cloned working copy of an assessment in a tabbed panel, then saves it either into a
 * local assessment stage or into the shared assessment store. A load method clones the source and
 * records whether it came from a local stage. Tab buttons call SetFrameActive, which swaps
 * sub-panels by enum value. Each tab's handler then clears its widget area and asks the stimulus
 * view to render the matching part of the working copy. The Response1, Response2 and Noise tabs
 * apply only to foraging tasks. Initialize must run before Done is pressed, and a load must come
 * before any tab handler, since those read the working copy directly.
 */
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using System;
using Theme;
using UnityEngine;
using UnityEngine.UI;
using _Tasks._EFMat.Shared.GTP;
using ForagingTask;

public class AssessmentSettingsUI : ModePanel
{
    /// <summary>
    /// Tab identifiers start at 0 so FocusAcquired and FocusLost can loop up to MAX. MAX itself
    /// means no tab is active and maps to no sub-panel.
    /// </summary>
    public enum AssessmentSettingsFrame
    {
        General = 0,
        Stimulus,
        Transforms,
        Algorithm,
        Response1,
        Response2,
        Noise,
        MAX
    }

    #region References
    [Header("Engine References")]
    [SerializeField]
    Stimuli.PARTStimulusView stimulusView;

    [Header("Panels")]
    [SerializeField]
    AsssessmentSettingsPanel generalSettingsPanel;
    [SerializeField]
    AsssessmentStimuliSettingsPanel stimulusSettingsPanel;
    [SerializeField]
    AsssessmentSettingsPanel transformsSettingsPanel;
    [SerializeField]
    AsssessmentSettingsPanel algorithmSettingsPanel;
    [SerializeField]
    AsssessmentStimuliSettingsPanel response1SettingsPanel;
    [SerializeField]
    AsssessmentStimuliSettingsPanel response2SettingsPanel;
    [SerializeField]
    AsssessmentStimuliSettingsPanel noiseSettingsPanel;

    [Header("Assessment Tab Buttons")]
    [SerializeField]
    Button generalSettingsButton;
    [SerializeField]
    Button stimulusSettingsButton;
    [SerializeField]
    Button transformsSettingsButton;
    [SerializeField]
    Button algorithmSettingsButton;
    [SerializeField]
    Button response1SettingsButton;
    [SerializeField]
    Button response2SettingsButton;
    [SerializeField]
    Button noiseSettingsButton;

    [Header("Assessment Modify Buttons")]
    [SerializeField]
    Button saveButton;
    [SerializeField]
    Button runButton;
    [SerializeField]
    Button visualizeButton;
    [SerializeField]
    Button cancelButton;
    [SerializeField]
    Button exportButton;
    #endregion

    #region Fields
    /// <summary>
    /// Set by Initialize and used to leave the editor and to run or visualize the working copy.
    /// </summary>
    MenuManager menuManager;

    /// <summary>
    /// Cloned working copy that every tab renders and that saving reads; null until a load method
    /// runs.
    /// </summary>
    Stimuli.AssessmentInfo tempAssessment;
    /// <summary>
    /// Set only when editing began from a local stage. Its presence routes saves into that stage,
    /// shows the export button and switches the unsaved-change test to string comparison.
    /// </summary>
    Stimuli.LocalAssessmentStageInfo localAssessmentInfo;

    /// <summary>
    /// Tab currently shown, or MAX when none is.
    /// </summary>
    AssessmentSettingsFrame currentFrame;
    #endregion Fields

    #region Unity
    void Awake()
    {
        // Starting at MAX makes the first SetFrameActive find no old panel to hide.
        currentFrame = AssessmentSettingsFrame.MAX;
        // General starts non-interactable because it is the tab shown first; SetFrameActive later
        // recomputes every tab's state.
        generalSettingsButton.interactable = false;
        generalSettingsButton.onClick.AddListener(delegate ()
        {
            SetFrameActive(AssessmentSettingsFrame.General);
        });
        stimulusSettingsButton.onClick.AddListener(StimuliButtonPressed);
        transformsSettingsButton.onClick.AddListener(delegate ()
        {
            // Widgets from an earlier visit are destroyed before the stimulus view adds new ones,
            // so repeated clicks do not pile up copies.
            ClearWidgetArea(transformsSettingsPanel.WidgetArea);
            SetFrameActive(AssessmentSettingsFrame.Transforms);
            stimulusView.VisualizeTransforms(tempAssessment.StimulusCollection, transformsSettingsPanel.WidgetArea);
        });
        algorithmSettingsButton.onClick.AddListener(delegate ()
        {
            ClearWidgetArea(algorithmSettingsPanel.WidgetArea);
            SetFrameActive(AssessmentSettingsFrame.Algorithm);
            stimulusView.VisualizeAlgorithm(tempAssessment, algorithmSettingsPanel.WidgetArea);
        });
        saveButton.onClick.AddListener(SaveAssessmentPressed);
        exportButton.onClick.AddListener(ExportAssessmentPressed);
        runButton.onClick.AddListener(RunAssessmentPressed);
        cancelButton.onClick.AddListener(DonePressed);
        visualizeButton.onClick.AddListener(VisualizeAssessmentPressed);

        response1SettingsButton.onClick.AddListener(delegate ()
        {
            SetFrameActive(AssessmentSettingsFrame.Response1);
            // The selection callback repeats the cast on every pick, so it always reads the
            // current working copy. The cast expects a foraging task, and GetButtonState hides
            // this tab for any other task type.
            response1SettingsPanel.PrepareDisplay(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Response1, delegate (int index)
            {
                ClearWidgetArea(response1SettingsPanel.WidgetArea);
                stimulusView.VisualizeStimulus(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Response1, index, response1SettingsPanel.WidgetArea);
            });
        });

        response2SettingsButton.onClick.AddListener(delegate ()
        {
            SetFrameActive(AssessmentSettingsFrame.Response2);
            response2SettingsPanel.PrepareDisplay(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Response2, delegate (int index)
            {
                ClearWidgetArea(response2SettingsPanel.WidgetArea);
                stimulusView.VisualizeStimulus(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Response2, index, response2SettingsPanel.WidgetArea);
            });
        });
        noiseSettingsButton.onClick.AddListener(delegate ()
        {
            SetFrameActive(AssessmentSettingsFrame.Noise);
            noiseSettingsPanel.PrepareDisplay(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Noise, delegate (int index)
            {
                ClearWidgetArea(noiseSettingsPanel.WidgetArea);
                stimulusView.VisualizeStimulus(tempAssessment.TaskConfiguration.CastToConcreteType<ForagingTask.ForagingTaskStageInfo>().Noise, index, noiseSettingsPanel.WidgetArea);
            });
        });

        // The working copy stays null until LoadAssessmentInfo or LoadLocalAssessmentInfo supplies
        // one.
        tempAssessment = null;
    }
    #endregion Unity

    #region Methods
    public void Initialize(MenuManager menuManager)
    {
        this.menuManager = menuManager;
    }
    /// <summary>
    /// Choosing the tab already shown only cycles its focus and returns, leaving button states as
    /// they were. Otherwise the new panel's object is activated before the old one loses focus and
    /// is hidden, and the old object is deactivated last. Every tab button is then recomputed.
    /// Example: going from General to Algorithm makes Algorithm Selected and General Enabled.
    /// </summary>
    public void SetFrameActive(AssessmentSettingsFrame frame)
    {
        var newPanel = GetSubFrame(frame);
        var oldPanel = GetSubFrame(currentFrame);
        // This must change before the button updates below, because GetButtonState compares each
        // tab against it.
        currentFrame = frame;

        if (newPanel == oldPanel)
        {
            newPanel.FocusLost();
            newPanel.FocusAcquired();
            return;
        }

        newPanel.gameObject.SetActive(true);
        if (oldPanel != null)
        {
            oldPanel.FocusLost();
            oldPanel.SetVisibility(false);
        }

        newPanel.FocusAcquired();
        newPanel.SetVisibility(true);
        if (oldPanel != null)
        {
            oldPanel.gameObject.SetActive(false);
        }

        UpdateButtonState(generalSettingsButton, AssessmentSettingsFrame.General);
        UpdateButtonState(stimulusSettingsButton, AssessmentSettingsFrame.Stimulus);
        UpdateButtonState(transformsSettingsButton, AssessmentSettingsFrame.Transforms);
        UpdateButtonState(algorithmSettingsButton, AssessmentSettingsFrame.Algorithm);
        UpdateButtonState(response1SettingsButton, AssessmentSettingsFrame.Response1);
        UpdateButtonState(response2SettingsButton, AssessmentSettingsFrame.Response2);
        UpdateButtonState(noiseSettingsButton, AssessmentSettingsFrame.Noise);
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so destroyed children stay in the hierarchy
    /// until then. For that reason, iterating the container while destroying skips no child.
    /// </summary>
    void ClearWidgetArea(Transform container)
    {
        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Empties every widget area, then walks the tabs in enum order. General is shown and, when a
    /// working copy exists, redrawn; every other panel is hidden and deactivated.
    /// </summary>
    public override void FocusAcquired()
    {
        ClearWidgetArea(generalSettingsPanel.WidgetArea);
        ClearWidgetArea(stimulusSettingsPanel.WidgetArea);
        ClearWidgetArea(transformsSettingsPanel.WidgetArea);
        ClearWidgetArea(algorithmSettingsPanel.WidgetArea);
        ClearWidgetArea(response1SettingsPanel.WidgetArea);
        ClearWidgetArea(response2SettingsPanel.WidgetArea);
        ClearWidgetArea(noiseSettingsPanel.WidgetArea);
        for (AssessmentSettingsFrame panel = 0; panel < AssessmentSettingsFrame.MAX; panel++)
        {
            if (panel == AssessmentSettingsFrame.General)
            {
                SetFrameActive(panel);
                if (tempAssessment != null)
                {
                    ClearWidgetArea(generalSettingsPanel.WidgetArea);
                    // General is already current here, so this call takes the same-panel path and
                    // only cycles focus.
                    SetFrameActive(AssessmentSettingsFrame.General);
                    stimulusView.VisualizeTask(tempAssessment, generalSettingsPanel.WidgetArea);
                }
            }
            else
            {
                var frame = GetSubFrame(panel);
                frame.SetVisibility(false);
                frame.gameObject.SetActive(false);
            }
        }
        // Export only makes sense for a local stage, so the button shows only when one is loaded.
        exportButton.gameObject.SetActive(localAssessmentInfo != null);
    }
    /// <summary>
    /// Resets currentFrame to MAX so the next SetFrameActive sees no old panel, then hides and
    /// deactivates all seven panels.
    /// </summary>
    public override void FocusLost()
    {
        ClearWidgetArea(generalSettingsPanel.WidgetArea);
        ClearWidgetArea(stimulusSettingsPanel.WidgetArea);
        ClearWidgetArea(transformsSettingsPanel.WidgetArea);
        ClearWidgetArea(algorithmSettingsPanel.WidgetArea);
        ClearWidgetArea(response1SettingsPanel.WidgetArea);
        ClearWidgetArea(response2SettingsPanel.WidgetArea);
        ClearWidgetArea(noiseSettingsPanel.WidgetArea);
        currentFrame = AssessmentSettingsFrame.MAX;
        for (AssessmentSettingsFrame panel = 0; panel < AssessmentSettingsFrame.MAX; panel++)
        {
            var frame = GetSubFrame(panel);
            frame.SetVisibility(false);
            frame.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Selected and Disabled differ here only through the colors from Tabs. Hidden deactivates the
    /// button, yet its colors are still applied.
    /// </summary>
    void UpdateButtonState(Button button, AssessmentSettingsFrame panel)
    {
        var buttonState = GetButtonState(panel);
        switch (buttonState)
        {
            case Tabs.TabButtonState.Enabled:
                button.gameObject.SetActive(true);
                button.interactable = true;
                break;
            case Tabs.TabButtonState.Selected:
                button.gameObject.SetActive(true);
                button.interactable = false;
                break;
            case Tabs.TabButtonState.Disabled:
                button.gameObject.SetActive(true);
                button.interactable = false;
                break;
            case Tabs.TabButtonState.Hidden:
                button.gameObject.SetActive(false);
                break;
            default:
                Debug.LogError($"Unexpected TabButtonState: {buttonState}");
                break;
        }
        button.GetComponent<Image>().color = Tabs.GetButtonColor(buttonState);
        button.GetComponentInChildren<Text>(true).color = Tabs.GetButtonTextColor(buttonState);
    }
    /// <summary>
    /// The active tab is always Selected. Otherwise the four general tabs are Enabled, and the
    /// foraging-only tabs are Hidden when nothing is loaded or the task type is not foraging.
    /// </summary>
    Tabs.TabButtonState GetButtonState(AssessmentSettingsFrame button)
    {
        if (button == currentFrame)
        {
            return Tabs.TabButtonState.Selected;
        }
        else
        {
            switch (button)
            {
                case AssessmentSettingsFrame.General:
                    return Tabs.TabButtonState.Enabled;
                case AssessmentSettingsFrame.Stimulus:
                    return Tabs.TabButtonState.Enabled;
                case AssessmentSettingsFrame.Transforms:
                    return Tabs.TabButtonState.Enabled;
                case AssessmentSettingsFrame.Algorithm:
                    return Tabs.TabButtonState.Enabled;
                case AssessmentSettingsFrame.Response1:
                case AssessmentSettingsFrame.Response2:
                case AssessmentSettingsFrame.Noise:
                    if (tempAssessment == null)
                    {
                        return Tabs.TabButtonState.Hidden;
                    }
                    if (tempAssessment.TaskConfiguration.GetTaskType() != TaskType.ForagingTask)
                    {
                        return Tabs.TabButtonState.Hidden;
                    }
                    return Tabs.TabButtonState.Enabled;
                default:
                    Debug.LogError($"Unexpected AssessmentSettingsFrame: {button}");
                    return Tabs.TabButtonState.Enabled;
            }
        }
    }
    /// <summary>
    /// Cloning keeps edits in the working copy until saved, and clearing the local stage sends
    /// saves to the shared store. The foraging-only buttons are hidden here; for foraging tasks
    /// their visibility is left to UpdateButtonState on the next tab switch.
    /// </summary>
    public void LoadAssessmentInfo(Stimuli.AssessmentInfo assessmentInfo)
    {
        localAssessmentInfo = null;
        tempAssessment = assessmentInfo.Clone();
        stimulusView.VisualizeTask(tempAssessment, generalSettingsPanel.WidgetArea);
        if (tempAssessment.TaskConfiguration.GetTaskType() != TaskType.ForagingTask)
        {
            response1SettingsButton.gameObject.SetActive(false);
            response2SettingsButton.gameObject.SetActive(false);
            noiseSettingsButton.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Works like LoadAssessmentInfo but keeps the stage and clones its nested AssessmentInfo, so
    /// saving writes back into that stage.
    /// </summary>
    public void LoadLocalAssessmentInfo(Stimuli.LocalAssessmentStageInfo localAssessmentInfo)
    {
        this.localAssessmentInfo = localAssessmentInfo;
        tempAssessment = localAssessmentInfo.AssessmentInfo.Clone();
        stimulusView.VisualizeTask(tempAssessment, generalSettingsPanel.WidgetArea);
        if (tempAssessment.TaskConfiguration.GetTaskType() != TaskType.ForagingTask)
        {
            response1SettingsButton.gameObject.SetActive(false);
            response2SettingsButton.gameObject.SetActive(false);
            noiseSettingsButton.gameObject.SetActive(false);
        }
    }
    void StimuliButtonPressed()
    {
        SetFrameActive(AssessmentSettingsFrame.Stimulus);
        // The stimulus view draws the selected entry from the working copy's stimulus collection.
        stimulusSettingsPanel.PrepareDisplay(tempAssessment.StimulusCollection, delegate (int index)
        {
            ClearWidgetArea(stimulusSettingsPanel.WidgetArea);
            stimulusView.VisualizeStimulus(tempAssessment.StimulusCollection, index, stimulusSettingsPanel.WidgetArea);
        });
    }
    /// <summary>
    /// Leaves at once when nothing differs; otherwise it asks first. Yes saves but keeps the editor
    /// open, No pops the window state without saving, and any other response throws inside the
    /// dialog callback.
    /// </summary>
    public void DonePressed()
    {
        if (!HasUnsavedChanges())
        {
            menuManager.PopWindowState(false);
            return;
        }
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.NoYes, "Unsaved Changes", $"This assessment appears to have unsaved changes.  Would you like to save before leaving the editor?", delegate (ModalDialog.Response response)
        {
            switch (response)
            {
                case ModalDialog.Response.Yes:
                    SaveAssessmentPressed();
                    break;
                case ModalDialog.Response.No:
                    menuManager.PopWindowState(false);
                    break;
                default:
                    throw new ArgumentException($"Unexpected response: {response}");
            }
        });
    }
    /// <summary>
    /// For a local stage, both sides are serialized compactly and compared as strings, so any field
    /// difference counts as a change. Shared assessments defer to AssessmentSerialization.
    /// </summary>
    bool HasUnsavedChanges()
    {
        if (localAssessmentInfo != null)
        {
            var savedSerialization = localAssessmentInfo.AssessmentInfo.Serialize().ToString(pretty: false);
            var tempSerialization = tempAssessment.Serialize().ToString(pretty: false);
            return savedSerialization != tempSerialization;
        }
        return Serialization.AssessmentSerialization.HasUnsavedChanges(tempAssessment);
    }
    public void SaveAssessmentPressed()
    {
        if (localAssessmentInfo != null)
        {
            // Deserializing the working copy's serialization into the stored object updates it in
            // place. The stage keeps its reference, and the working copy stays a separate object
            // for further edits.
            localAssessmentInfo.AssessmentInfo.Deserialize(tempAssessment.Serialize());
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, $"Assessment Updated", $"Your local assessment has been successfully updated.");
        }
        else
        {
            // OverwriteLocked and OverwriteQuery mean nothing was written yet. Their confirmation
            // dialogs hand the answer to ModalDialogListener, which retries with overwriteReadOnly
            // set.
            var result = Serialization.AssessmentSerialization.AddSharedAssessment(tempAssessment);
            switch (result)
            {
                case SaveDataResult.SavedNew:
                case SaveDataResult.Overwritten:
                    ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, $"Assessment Saved", $"Your assessment has been successfully saved.");
                    break;

                case SaveDataResult.OverwriteLocked:
                    ModalDialog.ShowCustomSimpleModal("Overwrite Standard Assessment?", $"Are you sure you want to overwrite the Standard Assessment named \"{tempAssessment.Name}\"? This may change the behavior of some of the downloaded standard batteries.", "Overwrite", "Cancel", null, ModalDialogListener);
                    break;

                case SaveDataResult.OverwriteQuery:
                    ModalDialog.ShowCustomSimpleModal("Overwrite Assessment?", $"Are you sure you want to overwrite the Assessment named \"{tempAssessment.Name}\"?", "Overwrite", "Cancel", null, ModalDialogListener);
                    break;

                default:
                    Debug.LogError($"Unexpected SaveDataResult: {result}");
                    break;
            }
        }
    }
    public void ExportAssessmentPressed()
    {
        // Export applies only to a local stage. It publishes the working copy to the shared store,
        // with the same result handling as a shared save.
        if (localAssessmentInfo == null)
        {
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, $"Assessment Export Error", $"Assessment was already a shared Assessment.");
            return;
        }

        var result = Serialization.AssessmentSerialization.AddSharedAssessment(tempAssessment);
        switch (result)
        {
            case SaveDataResult.SavedNew:
            case SaveDataResult.Overwritten:
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, $"Assessment Saved", $"Your assessment has been successfully saved.");
                break;

            case SaveDataResult.OverwriteLocked:
                ModalDialog.ShowCustomSimpleModal("Overwrite Standard Assessment?", $"Are you sure you want to overwrite the Assessment named \"{tempAssessment.Name}\"? This may change the behavior of some of the downloaded standard batteries.", "Overwrite", "Cancel", null, ModalDialogListener);
                break;

            case SaveDataResult.OverwriteQuery:
                ModalDialog.ShowCustomSimpleModal("Overwrite Assessment?", $"Are you sure you want to overwrite the Assessment named \"{tempAssessment.Name}\"?", "Overwrite", "Cancel", null, ModalDialogListener);
                break;

            default:
                Debug.LogError($"Unexpected SaveDataResult: {result}");
                break;
        }
    }
    /// <summary>
    /// Runs the working copy, so edits that are not yet saved take effect in the test run.
    /// </summary>
    async void RunAssessmentPressed()
    {
        await BatteryManager.RunTestAssessment(tempAssessment, menuManager);
    }
    async void VisualizeAssessmentPressed()
    {
        await BatteryManager.VisualizeAssessment(tempAssessment, menuManager);
    }
    void ModalDialogListener(ModalDialog.Response response)
    {
        // Starting at None lets a No answer, or an unrecognized one, pass through the second
        // switch without a message.
        var result = SaveDataResult.None;
        switch (response)
        {
            case ModalDialog.Response.Yes:
                // After a forced overwrite only Overwritten is expected; any other result is
                // logged as an error.
                result = Serialization.AssessmentSerialization.AddSharedAssessment(tempAssessment, overwriteReadOnly: true);
                break;
            case ModalDialog.Response.No:
                break;
            default:
                Debug.LogError($"Unrecognized ModalDialog.Response: {response}");
                break;
        }

        switch (result)
        {
            case SaveDataResult.Overwritten:
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.OK, $"Assessment Saved", $"Your assessment has been successfully overwritten.");
                break;

            case SaveDataResult.None:
                break;

            default:
                Debug.LogError($"Unexpected SaveDataResult: {result}");
                break;
        }
    }
    /// <summary>
    /// Maps a tab to its panel. MAX yields null, which SetFrameActive reads as "no previous panel".
    /// </summary>
    ISubFrame GetSubFrame(AssessmentSettingsFrame frame)
    {
        switch (frame)
        {
            case AssessmentSettingsFrame.General:
                return generalSettingsPanel;
            case AssessmentSettingsFrame.Stimulus:
                return stimulusSettingsPanel;
            case AssessmentSettingsFrame.Transforms:
                return transformsSettingsPanel;
            case AssessmentSettingsFrame.Algorithm:
                return algorithmSettingsPanel;
            case AssessmentSettingsFrame.Response1:
                return response1SettingsPanel;
            case AssessmentSettingsFrame.Response2:
                return response2SettingsPanel;
            case AssessmentSettingsFrame.Noise:
                return noiseSettingsPanel;
            case AssessmentSettingsFrame.MAX:
                return null;
            default:
                Debug.LogError($"Unexpected AssessmentSettingsFrame: {frame}");
                return null;
        }
    }
    #endregion Methods
}
