/*
 * Drives a panel with two modes. ShowInstructions displays a stage's header and text and shows the
 * skip button if the stage's skip check asks for it. Continue or Skip then records the skip
 * choice, writes the stage outputs to the runtime context and advances the battery. ShowLockdown
 * displays a message and hides the Continue button unless a quit button is requested. That button
 * then opens the track hub in a parallel protocol; otherwise it shows a quitting message and sets
 * a flag that Update turns into Application.Quit. With the EnableAutomation setting on, Update
 * presses Continue one second after instructions are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BGC.Parameters;
using BGC.Parameters.View;
using BGC.Scripting;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Utility;
using BGC.MonoUtility;
using LightJson;
using BGC.Settings;
using BGC.Study;
using Stimuli;

public class InstructionsPanelUI : ModePanel
{
    [Header("Engine References")]
    [SerializeField]
    private WidgetFactory widgetFactory;

    [Header("Instructions UI Elements")]

    [SerializeField]
    private Text titleText;
    [SerializeField]
    private GameObject widgetArea;
    [SerializeField]
    private Button continueButton;
    //handels a stage being able to be skipped
    [SerializeField]
    private Button skipTaskButton;

    StatusPanel statusPanel;
    private bool showQuitButton;
    /// <summary>
    /// Set once quitting is chosen, after which Update calls Application.Quit on every frame while
    /// it stays set.
    /// </summary>
    private bool quit;

    /// <summary>
    /// The Time.timeAsDouble at which Update presses Continue automatically; 0 means no press is
    /// scheduled.
    /// </summary>
    double pressButtonTime;

    InstructionsStageInfo instructionsStageInfo;
    GlobalRuntimeContext scriptContext;
    private string passwordActual = "";
    PlatformStringInLineLocalizable platformStringInLine;
    void Awake()
    {
        platformStringInLine = new PlatformStringInLineLocalizable("", "", true);
        continueButton.onClick.AddListener(ContinueButtonPressed);
        skipTaskButton.onClick.AddListener(SkipButtonPressed);
    }
    void Update()
    {
        if (quit)
        {
            Application.Quit();
        }

        if (pressButtonTime != 0 && Time.timeAsDouble > pressButtonTime )
        {
            // Cleared before the call so the automatic press fires only once.
            pressButtonTime = 0;
            ContinueButtonPressed();
        }
    }

    /// <summary>
    /// Must be called before ShowLockdown, which hides the status panel stored here.
    /// </summary>
    public void Initialize(StatusPanel statusPanel)
    {
        this.statusPanel = statusPanel;
    }

    public void ShowInstructions(InstructionsStageInfo instructionsStageInfo, GlobalRuntimeContext runtimeContext)
    {
        // Initialized first so that the header, text and skip check read below reflect the runtime
        // context.
        instructionsStageInfo.InitializeParameters(runtimeContext);
        this.instructionsStageInfo = instructionsStageInfo;
        this.scriptContext = runtimeContext;

        titleText.text = this.instructionsStageInfo.HeaderText;

        foreach (Transform child in widgetArea.transform)
        {
            Destroy(child.gameObject);
        }

        CreateInstructionsWidget(this.instructionsStageInfo.InstructionsText);
        skipTaskButton.gameObject.SetActive(this.instructionsStageInfo.SkipCheckType.ShowSkipButton);
        continueButton.gameObject.SetActive(true);

        continueButton.interactable = true;

        if (BaseSettingsMenu.GetSettingBool("EnableAutomation"))
        {
            // Example: if instructions are shown at t = 10.2 s, Continue is pressed on the first
            // frame after t = 11.2 s.
            this.pressButtonTime = Time.timeAsDouble + 1;
        }
        else
        {
            this.pressButtonTime = 0;
        }
    }

    public void ShowLockdown(string title, string message, bool showQuitButton)
    {

        // The localized title is used when the lookup succeeds; otherwise the title is shown as
        // given.
        if (platformStringInLine.TryGetLocalizedText(out string titleResult, title))
        {
            this.titleText.text = titleResult;
        } else {
            this.titleText.text = title;
        }

        foreach (Transform child in widgetArea.transform)
        {
            Destroy(child.gameObject);
        }
        
        CreateInstructionsWidget(message);

        // One button serves both outcomes, so its label is chosen here to match what
        // ContinueButtonPressed will do for this protocol type.
        if (ProtocolManager.IsParallelProtocol)
        {
            if (platformStringInLine.TryGetLocalizedText(out string txtResult, "continue"))
            {
                this.continueButton.GetComponentInChildren<Text>().text = txtResult;
            } else {
                this.continueButton.GetComponentInChildren<Text>().text = "Continue";
            }
        }
        else
        {
            if (platformStringInLine.TryGetLocalizedText(out string txtResult, "quit"))
            {
                this.continueButton.GetComponentInChildren<Text>().text = txtResult;
            } else {
                this.continueButton.GetComponentInChildren<Text>().text = "Quit";
            }
        }
        // The button stays hidden unless a quit button was requested.
        this.continueButton.gameObject.SetActive(false);
        this.skipTaskButton.gameObject.SetActive(false);
        this.showQuitButton = showQuitButton;
        // The status panel is hidden for the lockdown, and nothing in this panel shows it again.
        this.statusPanel.gameObject.SetActive(false);
        if (showQuitButton)
        {
            this.continueButton.gameObject.SetActive(true);
            this.continueButton.interactable = true;
        }
        //No automated UI functionality in lock mode since there is nothing to advance to.
        this.pressButtonTime = 0;
    }

    private void CreateInstructionsWidget(string instructionsText)
    {
        var containerWidget = widgetFactory.GetContainerWidget(WidgetFactory.ContainerConfig.TextLayoutGroup, WidgetFactory.ListLayoutGroupChildAlignment.Middle, widgetArea);
        Text textWidget = widgetFactory.CreateLabelWidget(containerWidget, instructionsText).GetComponent<Text>();
        // The font is fixed at size 45 with best fit turned off, so long text is not shrunk to
        // fit.
        textWidget.fontSize = 45;
        textWidget.resizeTextForBestFit = false;
    }

    private void SkipButtonPressed()
    {
       // The skip is recorded on the skip check and written to the outputs before the stage
       // advances, so later stages can read it.
       instructionsStageInfo.SkipCheckType.SetSkipPressed(true);
       instructionsStageInfo.PopulateScriptContextOutputs(scriptContext);
       BatteryManager.AdvanceBatteryStage();
    }

    private void ContinueButtonPressed()
    {
        // Only ShowLockdown sets showQuitButton, so this branch handles the lockdown button.
        if (showQuitButton)
        {
            continueButton.gameObject.SetActive(false);

            if (ProtocolManager.IsParallelProtocol)
            {
                MenuManager MM = FindAnyObjectByType<MenuManager>();
                MM.SetWindowState(MenuManager.WindowState.TrackHub, ShowPanelMode.Add,null,null);
            }
            else
            {

                foreach (Transform child in widgetArea.transform)
                {
                    Destroy(child.gameObject);
                }

                CreateInstructionsWidget("Quitting...\n\nIf this message persists then please close the app manually.");
                this.quit = true;
            }
                
        }
        else
        {
            ////Ensure continue cannot be pressed multiple times
            continueButton.interactable = false;

            // Continue records that the stage was not skipped before the outputs are written,
            // which is the counterpart to SkipButtonPressed.
            this.instructionsStageInfo.SkipCheckType.SetSkipPressed(false);

            instructionsStageInfo.PopulateScriptContextOutputs(scriptContext);

            BatteryManager.AdvanceBatteryStage();
        }
    }

    public override void FocusAcquired()
    {
        //do nothing intentionally
    }

    public override void FocusLost()
    {

    }
}
