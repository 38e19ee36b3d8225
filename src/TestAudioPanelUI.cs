/*
 * Runs an audio check stage. The record button cycles through recording a clip from the first
 * microphone, stopping it, and playing it back through the attached AudioSource. Continue stores
 * the stage's script outputs and advances the battery, while Skip advances without storing them.
 * TestAudio loads the stage and must run before Continue, because Continue reads the stage info
 * that TestAudio stores. Every frame, Update drives three deferred actions: it quits once the quit
 * flag is set, presses Continue when automation has scheduled a time, and ends a recording that
 * the microphone stopped on its own.
 */
using BGC.Parameters;
using BGC.Parameters.View;
using BGC.Settings;
using BGC.Utility;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TestAudioPanelUI : BGC.UI.Panels.ModePanel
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
    [SerializeField]
    private Button skipTaskButton;

    [SerializeField]
    private Button recordButton;
    [SerializeField]
    private TMP_Text microphoneNameDisplay;
    [SerializeField]
    private AudioSource audioSource;


    private BGC.MonoUtility.StatusPanel statusPanel;

    private bool showQuitButton = false;

    private bool quit = false;

    /// <summary>
    /// Zero means no automatic press is pending. Otherwise it holds the Time.timeAsDouble value
    /// after which Update presses Continue.
    /// </summary>
    private double pressButtonTime = 0;

    private bool recording;

    private TestAudioStageInfo audioStageInfo;
    private BGC.Scripting.GlobalRuntimeContext scriptContext;


    private Text recordingText;


    AudioClip recordingClip;
    int recordingTime;
    /// <summary>
    /// Set once a recording ends, so the next record press plays the clip instead of starting a new
    /// recording.
    /// </summary>
    bool playingBack;
    string microphoneName;

    private void Awake()
    {
        continueButton.onClick.AddListener(ContinueButtonPressed);
        skipTaskButton.onClick.AddListener(SkipButtonPressed);

        recordingText = recordButton.GetComponentInChildren<Text>();
        recordButton.onClick.AddListener(ToggleRecordingAndPlayback);
        // Uses the first microphone, or null (the default device) when none is listed.
        microphoneName = Microphone.devices.Length > 0 ? Microphone.devices[0] : null;
        microphoneNameDisplay.text = microphoneName;
    }

    private void Update()
    {
        if (quit)
        {
            Application.Quit();
        }

        // Reset before the call so that each scheduled automatic press happens only once.
        if (pressButtonTime != 0 && Time.timeAsDouble > pressButtonTime )
        {
            pressButtonTime = 0;
            ContinueButtonPressed();
        }

        // Microphone.Start is called without looping, so capture stops by itself after
        // recordingTime seconds, and this check then moves the panel to playback. The interactable
        // check skips the startup window in which WaitOnRecording has not yet seen the microphone
        // running.
        if (recording && recordButton.interactable)
        {
            if (!Microphone.IsRecording(microphoneName)) {
                EndRecording();
            }
        }
    }

    public void Initialize(BGC.MonoUtility.StatusPanel statusPanel)
    {
        this.statusPanel = statusPanel;
    }

    public void TestAudio(TestAudioStageInfo AudioStageInfo, BGC.Scripting.GlobalRuntimeContext runtimeContext)
    {

        audioStageInfo = AudioStageInfo;
        audioStageInfo.InitializeParameters(runtimeContext);
        scriptContext = runtimeContext;
        // The cast truncates toward zero, so a RecordTime of 2.9 records for 2 seconds.
        this.recordingTime = (int)audioStageInfo.RecordTime;



        this.titleText.text = audioStageInfo.DisplayStageTypeText;
        foreach (Transform child in widgetArea.transform)
        {
            Destroy(child.gameObject);
        }

        continueButton.gameObject.SetActive(true);
        continueButton.interactable = true;


        if (SettingsMenu.GetSettingBool("EnableAutomation"))
        {
            // With automation on, Update presses Continue about one second later.
            pressButtonTime = Time.timeAsDouble + 1.0;
        }
        else
        {
            pressButtonTime = 0;
        }


    }

    private void CreateInstructionsWidget(string instructionsText)
    {
        var rowContainer = widgetFactory.GetContainerWidget(WidgetFactory.ContainerConfig.Horizontal, 1, widgetArea);

        var instructionText = widgetFactory.CreateLabelWidget(rowContainer, instructionsText);
        var uiText = instructionText.GetComponent<Text>();
        // The size is fixed and best fit is off, so the text stays at 45 points whatever the size
        // of its box.
        uiText.fontSize = 45;
        uiText.resizeTextForBestFit = false;
    }

    private void SkipButtonPressed()
    {
        // Advances without PopulateScriptContextOutputs, so this stage writes no outputs.
        BatteryManager.AdvanceBatteryStage();
    }

    private void ContinueButtonPressed()
    {
        if (showQuitButton)
        {
            continueButton.gameObject.SetActive(false);
            foreach (Transform child in widgetArea.transform)
            {
                Destroy(child.gameObject);
            }

            CreateInstructionsWidget("Quitting...\n\nIf this message persists then please close the app manually.");

            quit = true;
        }
        else
        {
            continueButton.interactable = false;
            audioStageInfo.PopulateScriptContextOutputs(scriptContext);
            BatteryManager.AdvanceBatteryStage();
        }
    }

    private void ToggleRecordingAndPlayback()
    {
        // Third press in the cycle: it plays the stopped recording and resets the label, so the
        // next press records again.
        if (playingBack) {

            audioSource.clip = recordingClip;
            audioSource.Play();
            playingBack = false;
            recordingText.text = "Record";
            return;
        }

        if (!recording)
        {
            // A press while the device is already capturing does nothing.
            if (!Microphone.IsRecording(microphoneName))
            {
                //start recording audio

                if (audioSource.isPlaying)
                {
                    audioSource.Stop();
                }

                // Captures at 44100 Hz into a clip of recordingTime seconds, without looping.
                recordingClip = Microphone.Start(microphoneName, false, recordingTime, 44100);
                recording = true;

                // The button stays disabled until WaitOnRecording confirms that capture has begun,
                // so an early press cannot end a recording that has not started.
                recordButton.interactable = false;
                StartCoroutine(WaitOnRecording());
            }
        }
        else
        {
            EndRecording();
        }
    }

    private IEnumerator WaitOnRecording() 
    {
        // The half-second wait comes before the polling, so the button stays disabled for at least
        // that long even when the device starts at once.
        yield return new WaitForSeconds(0.5f);

        while (!Microphone.IsRecording(microphoneName))
        {
            yield return null;
        }

        recordingText.text = "Recording";
        recordButton.interactable = true;
    }

    private void EndRecording()
    {
        Microphone.End(microphoneName);
        recording = false;
        recordingText.text = "Playback";
        playingBack = true;
    }

    public override void FocusAcquired()
    {

    }

    public override void FocusLost()
    {

    }
}
