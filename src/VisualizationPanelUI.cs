/*
 * Previews the stimuli of an assessment, draws plots of them and steps its adaptive algorithm
 * through simulated answers. ShowVisualization must be called first: it stores a clone of the
 * assessment and calls InitiateRun. InitiateRun initializes the task's algorithm and starts
 * building either a target-plus-standard set or a target-only set. Building and regenerating set
 * waiting and disable the buttons. Update then polls until the selected interval's sound is ready
 * and draws its plot into the widget area. The simulate buttons feed a result to the algorithm and
 * rebuild the set with the new parameters. FocusAcquired sets up a save timestamp and the
 * parameter layout, and FocusLost releases the assessment, algorithm and sounds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using BGC.UI.Panels;
using BGC.UI.Dialogs;
using BGC.Audio;
using BGC.IO;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using Stimuli;
using BGC.Scripting;
using DirectionTask;

public class VisualizationPanelUI : ModePanel
{
    #region Behaviors

    [Header("Engine References")]
    [SerializeField]
    BGCClipPlayer clipPlayer;
    [Header("UI Elements")]
    [SerializeField]
    Dropdown plotTypeDropdown;
    [SerializeField]
    Dropdown intervalDropdown;
    [SerializeField]
    Dropdown channelDropdown;
    [SerializeField]
    GameObject visualizationWidgetArea;
    [SerializeField]
    Text visualizationTitle;
    [SerializeField]
    RectTransform titlePanel;
    [SerializeField]
    RectTransform bodyPanel;
    [Header("Buttons")]
    [SerializeField]
    Button playButton;
    [SerializeField]
    Button regenerateButton;
    [SerializeField]
    Button saveWavButton;
    [SerializeField]
    Button closeButton;
    [SerializeField]
    Button simulateCorrectButton;
    [SerializeField]
    Button simulateIncorrectButton;
    [SerializeField]
    Button simulateRestartButton;
    [SerializeField]
    Button simulateParametersButton;
    [Header("Parameters")]
    [SerializeField]
    RectTransform parameterPanel;
    [SerializeField]
    Text parameterText1;
    [SerializeField]
    Text parameterText2;

    /// <summary>
    /// One flag per interval to build; index 0 is the target and index 1 the standard, the same
    /// order as the interval dropdown and the indices used by Save.
    /// </summary>
    readonly bool[] standardVisualizationSet = new bool[] { true, false };
    readonly bool[] targetOnlyVisualizationSet = new bool[] { true };
    StimulusCollectionRenderer stimCollection = null;
    /// <summary>
    /// True while a built set is pending; Update draws and clears it, and ChangedPlotType does
    /// nothing while it is set.
    /// </summary>
    bool waiting = false;
    /// <summary>
    /// Makes the assessment JSON be written once per focus session; FocusAcquired resets it.
    /// </summary>
    bool taskSerialized = false;
    bool showingParameters = false;

    /// <summary>
    /// Set in FocusAcquired, so every save in one focus session goes to the same folder.
    /// </summary>
    string dateTimeString = "";
    GlobalRuntimeContext scriptContext = null;
    AssessmentInfo assessment = null;
    IAlgorithm algorithm = null;
    bool showSimulateError = true;
    bool fullStimulusSet = true;
    int trialNum = 1;

    /// <summary>
    /// These casts assume each dropdown's option order matches its enum values; Awake builds the
    /// plot options in enum order from Waveform to PulsedFrequencySpectrum.
    /// </summary>
    PlotType CurrentPlotType => (PlotType)plotTypeDropdown.value;
    int CurrentInterval => intervalDropdown.value;
    AudioChannel CurrentChannel => (AudioChannel)channelDropdown.value;

    void Awake()
    {
        closeButton.onClick.AddListener(ClosePanel);
        regenerateButton.onClick.AddListener(Regenerate);
        playButton.onClick.AddListener(Play);
        saveWavButton.onClick.AddListener(SaveSetAsWav);
        simulateCorrectButton.onClick.AddListener(SimulateCorrect);
        simulateIncorrectButton.onClick.AddListener(SimulateIncorrect);
        simulateRestartButton.onClick.AddListener(SimulateRestart);
        simulateParametersButton.onClick.AddListener(ToggleParameters);

        List<string> plotOptions = new List<string>();
        for (PlotType i = PlotType.Waveform; i <= PlotType.PulsedFrequencySpectrum; i++)
        {
            plotOptions.Add(i.ToDisplayName());
        }
        plotTypeDropdown.ClearOptions();
        plotTypeDropdown.AddOptions(plotOptions);
        plotTypeDropdown.value = 0;
        plotTypeDropdown.RefreshShownValue();
        plotTypeDropdown.onValueChanged.AddListener(ChangedPlotType);

        intervalDropdown.ClearOptions();
        intervalDropdown.AddOptions(new List<string> { "Target", "Standard" });
        intervalDropdown.value = 0;
        intervalDropdown.RefreshShownValue();
        // All three dropdowns share one handler that redraws with the current selections.
        intervalDropdown.onValueChanged.AddListener(ChangedPlotType);

        channelDropdown.ClearOptions();
        channelDropdown.AddOptions(new List<string> { "Left", "Right", "Both" });
        channelDropdown.value = 0;
        channelDropdown.RefreshShownValue();
        channelDropdown.onValueChanged.AddListener(ChangedPlotType);
    }

    void ClosePanel()
    {
        stimCollection = null;
        waiting = false;
        // Leaves the panel by advancing the battery.
        BatteryManager.AdvanceBatteryStage();
    }

    void ObliterateWidgets()
    {
        foreach (Transform child in visualizationWidgetArea.transform)
        {
            // Destroy takes effect at the end of the frame, so the old widgets remain until then.
            GameObject.Destroy(child.gameObject);
        }
    }

    public void ShowVisualization(AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
    {
        ObliterateWidgets();

        // Simulated trials work on the result of Clone() rather than on the object passed in.
        assessment       = assessmentInfo.Clone();
        this.scriptContext = scriptContext;

        // Make sure assessment has a title to show
        visualizationTitle.text = assessment.Name ?? assessment.StimulusCollection.Stimuli[0].GetSelectionTitle();

        InitiateRun();

        // Target-only tasks have no standard interval to pick, so the interval selector is hidden.
        intervalDropdown.gameObject.SetActive(fullStimulusSet);
        plotTypeDropdown.value = 0;
        plotTypeDropdown.RefreshShownValue();
        intervalDropdown.value = 0;
        intervalDropdown.RefreshShownValue();
        channelDropdown.value = 0;
        channelDropdown.RefreshShownValue();

        // Everything stays disabled until Update finds the sound ready.
        saveWavButton.interactable         = false;
        regenerateButton.interactable      = false;
        playButton.interactable            = false;
        simulateCorrectButton.interactable = false;
        simulateIncorrectButton.interactable = false;
        simulateRestartButton.interactable = false;
    }

    /// <summary>
    /// Order matters: parameters and scripts are initialized in the context before the algorithm,
    /// and the assessment is initialized after it. The stimulus set is built last, from the
    /// resulting state.
    /// </summary>
    void InitiateRun()
    {
        assessment.InitializeParameters(scriptContext);
        assessment.InitializeScripts(scriptContext);
        showSimulateError = true;

        algorithm = assessment.TaskConfiguration.GetAlgorithm();
        // Each task type chooses its algorithm initialization and whether a standard interval
        // exists. Yes/no passes 0, the dial task passes no argument and also hides the
        // incorrect-answer button, and any unlisted type throws.
        switch (assessment.TaskConfiguration)
        {
            case ICRMGridTask crmgt:
                crmgt.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = false;
                break;
            case ICRMPipesTask crmpt:
                crmpt.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = false;
                break;
            case ISpaceRacePipesTask sprt:
                sprt.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = false;
                break;
            case ISentenceTaskParameters stp:
                stp.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = false;
                break;
            case IDialTaskParameters dtp:
                dtp.GetAlgorithm().Initialize();
                fullStimulusSet = false;
                showSimulateError = false;
                break;
            case IDigitSequenceTask dsp:
                dsp.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = false;
                break;
            case IIntervalTaskParameters itp:
                itp.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = true;
                break;
            case IREABXTask reabxp:
                reabxp.GetAlgorithm().Initialize(0.5);
                fullStimulusSet = true;
                break;
            case IYesNoTask ynp:
                ynp.GetAlgorithm().Initialize(0);
                fullStimulusSet = true;
                break;
            case DirectionTaskStageInfo dtpp:
                dtpp.Algorithm.Initialize(0.5);
                fullStimulusSet = true;
                break;
            case ForagingTask.ForagingTaskStageInfo fts:
                fts.Algorithm.Initialize(0.5);
                fullStimulusSet = true;
                break;
            default:
                throw new NotSupportedException($"Unsupported Task Configuration: {assessment.TaskConfiguration}");
        }
        assessment.InitializeAssessment();

        stimCollection = assessment.StimulusCollection.ConstructSound();
        // Stops any playing clip before the set is replaced.
        clipPlayer.Stop(stopNextCallback: false);
        if (fullStimulusSet)
            stimCollection.BuildSet(standardVisualizationSet);
        else
            stimCollection.BuildSet(targetOnlyVisualizationSet);
        waiting = true;
        // A restart counts trials from 1 again.
        trialNum = 1;

        UpdateParameterText();
    }

    /// <summary>
    /// Rebuilds the existing collection, so the algorithm's current parameters apply; buttons wait
    /// for Update.
    /// </summary>
    void Regenerate()
    {
        if (fullStimulusSet)
            stimCollection.BuildSet(standardVisualizationSet);
        else
            stimCollection.BuildSet(targetOnlyVisualizationSet);
        waiting = true;

        saveWavButton.interactable         = false;
        regenerateButton.interactable      = false;
        playButton.interactable            = false;
        simulateCorrectButton.interactable = false;
        simulateIncorrectButton.interactable = false;
        simulateRestartButton.interactable = false;
        UpdateParameterText();
    }

    void Update()
    {
        // Only the interval selected in the dropdown is checked for readiness.
        if (waiting && stimCollection.SoundReady(CurrentInterval))
        {
            ObliterateWidgets();

            if (!string.IsNullOrEmpty(stimCollection.errorReport))
            {
                // On a build error only Regenerate is re-enabled; the report is cleared so the
                // dialog is not shown again.
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.Error, "Stimulus Error", stimCollection.errorReport);
                stimCollection.errorReport = null;
                waiting = false;
                regenerateButton.interactable = true;
                return;
            }

            saveWavButton.interactable         = true;
            playButton.interactable            = true;
            regenerateButton.interactable      = true;
            // Simulated answers stop once the algorithm is done; the incorrect button also needs
            // showSimulateError, which is false for dial tasks.
            simulateCorrectButton.interactable = !algorithm.IsDone();
            simulateIncorrectButton.interactable = !algorithm.IsDone() && showSimulateError;
            simulateRestartButton.interactable = true;
            stimCollection.GenerateGraphic(CurrentInterval, CurrentPlotType, CurrentChannel).PopulateWidget(visualizationWidgetArea);

            waiting = false;
        }
    }

    void Play()
    {
        clipPlayer.Stop(stopNextCallback: false);
        var stream = stimCollection.GetClip(index: CurrentInterval);
        // Resets the stream so that each press plays from the start; the player is not deactivated
        // when it stops.
        stream.Reset();
        clipPlayer.PlayStream(stream, deactivateOnStop: false);
    }

    void ChangedPlotType(int _)
    {
        if (!waiting)
        {
            clipPlayer.Stop(stopNextCallback: false);
            // Stops and rewinds playback before redrawing, because a new selection can change the
            // shown interval.
            stimCollection.GetClip(CurrentInterval).Reset();
            ObliterateWidgets();
            stimCollection.GenerateGraphic(CurrentInterval, CurrentPlotType, CurrentChannel).PopulateWidget(visualizationWidgetArea);
        }
    }

    void SaveSetAsWav()
    {
        string setName = assessment.Name;
        if (string.IsNullOrEmpty(setName))
        {
            // Unnamed assessments are named from their stimulus item titles, e.g. "Custom_A_B".
            setName = "Custom_" + string.Join("_", assessment.StimulusCollection.Stimuli.Select(x => x.ItemTitle));
        }
        setName = FilePath.SanitizeForFilename(setName, ' ', "CustomAssessment");

        // The folder is Stimuli/<name>_<timestamp>, shared by every save in this focus session.
        var assessmentPath = Path.Combine(DataManagement.PathForDataDirectory("Stimuli"), setName + "_" + dateTimeString);
        Directory.CreateDirectory(assessmentPath);

        // Target-only tasks build only the target interval, so there is no standard to save.
        if (!fullStimulusSet)
        {
            stimCollection.Save(0, FilePath.NextAvailableFilePath(Path.Combine(assessmentPath, setName + ".wav")));
        }
        else
        {
            // Each wav path is passed through NextAvailableFilePath, since repeated saves go to
            // the same folder.
            stimCollection.Save(0, FilePath.NextAvailableFilePath(Path.Combine(assessmentPath, setName + "_Target.wav")));
            stimCollection.Save(1, FilePath.NextAvailableFilePath(Path.Combine(assessmentPath, setName + "_Standard.wav")));
        }

        if (!taskSerialized)
        {
            taskSerialized = true;
            File.WriteAllText(Path.Combine(assessmentPath, setName + ".json"), assessment.Serialize().ToString(false));
        }
    }

    /// <summary>
    /// Counts the trial and reports a correct answer: true for binary-outcome algorithms, the first
    /// response for response-collection ones. It then rebuilds the stimuli for the next trial.
    /// </summary>
    void SimulateCorrect()
    {
        trialNum++;
        clipPlayer.Stop(stopNextCallback: false);
        switch (algorithm)
        {
            case IBinaryOutcomeAlgorithm adapAlg:
                adapAlg.SubmitTrialResult(true);
                break;
            case IResponseCollectionAlgorithm respAlg:
                respAlg.SubmitTrialResult(ResponseIndex.First);
                break;
            default:
                Debug.LogError($"Unexpected IAlgorithm type: {algorithm}");
                break;
        }
        Regenerate();
    }

    void SimulateIncorrect()
    {
        trialNum++;
        clipPlayer.Stop(stopNextCallback: false);
        switch (algorithm)
        {
            case IBinaryOutcomeAlgorithm adapAlg:
                adapAlg.SubmitTrialResult(false);
                break;
            // Response-collection algorithms have no incorrect outcome here, so they are logged
            // like unknown types. The trial counter has already advanced and the set is still
            // rebuilt.
            case IResponseCollectionAlgorithm _:
            default:
                Debug.LogError($"Unexpected IAlgorithm type: {algorithm}");
                break;
        }
        Regenerate();
    }

    /// <summary>
    /// Starts again from the stored clone, with trial 1 and freshly initialized algorithms.
    /// </summary>
    void SimulateRestart()
    {
        InitiateRun();
        saveWavButton.interactable         = false;
        regenerateButton.interactable      = false;
        playButton.interactable            = false;
        simulateCorrectButton.interactable = false;
        simulateIncorrectButton.interactable = false;
        simulateRestartButton.interactable = false;
    }

    void ToggleParameters()
    {
        showingParameters = !showingParameters;
        UpdateParameterLayout();
    }

    /// <summary>
    /// Shown, the parameter strip takes 0.80-0.92 of the height, the title 0.92-1 and the body
    /// 0.15-0.80; hidden, the title takes 0.9-1 and the body 0.15-0.9.
    /// </summary>
    void UpdateParameterLayout()
    {
        titlePanel.anchorMin = showingParameters ? new Vector2(0, 0.92f) : new Vector2(0, 0.9f);
        titlePanel.anchorMax = new Vector2(1, 1);
        parameterPanel.anchorMin = new Vector2(0, 0.80f);
        parameterPanel.anchorMax = new Vector2(1, 0.92f);
        parameterPanel.gameObject.SetActive(showingParameters);
        bodyPanel.anchorMin = new Vector2(0, 0.15f);
        bodyPanel.anchorMax = showingParameters ? new Vector2(1, 0.8f) : new Vector2(1, 0.9f);
        UpdateParameterText();
    }

    /// <summary>
    /// Does nothing while the parameters are hidden. The trial line is placed first, and five or
    /// more lines split into two columns, the first getting the extra line: 7 lines give 4 and 3.
    /// </summary>
    void UpdateParameterText()
    {
        if (!showingParameters)
            return;
        var parameterLines = assessment.GetControlledParameterLines().Prepend($"Trial: {trialNum}").ToArray();
        if (parameterLines.Length < 5)
        {
            parameterText1.text = string.Join("\n", parameterLines);
            parameterText2.text = "";
        }
        else
        {
            var halfCount = (parameterLines.Length + 1) / 2;
            parameterText1.text = string.Join("\n", parameterLines.Take(halfCount));
            parameterText2.text = string.Join("\n", parameterLines.Skip(halfCount));
        }
    }

    #endregion // Behaviors

    #region ModePanel Implementation

    public override void FocusAcquired()
    {
        // The timestamp pattern gives folder suffixes like 24_03_05_14_30_00.
        dateTimeString = DateTime.Now.ToString("yy_MM_dd_HH_mm_ss");
        taskSerialized = false;
        showingParameters = false;
        UpdateParameterLayout();
        parameterText1.text = "";
        parameterText2.text = "";
    }

    /// <summary>
    /// Uses assessment, so ShowVisualization must have run before focus is lost.
    /// </summary>
    public override void FocusLost()
    {
        clipPlayer.Clear();
        assessment.Cleanup();
        scriptContext = null;
        stimCollection = null;
        assessment = null;
        algorithm = null;
        parameterText1.text = "";
        parameterText2.text = "";
    }

    #endregion // ModePanel Implementation
}
