/*
 * Shows one rating question with eleven numbered choices plus one extra choice, and stores the
 * chosen value on the stage info. On Continue it writes the script outputs, logs the question and
 * answer to the battery log, and advances the battery. StartSurvey must give the panel its stage
 * first, because TogglePressed ignores input while no stage is held. FocusLost clears the stage
 * and the script context, so a panel that is left and re-entered needs a fresh StartSurvey call.
 */
using BGC.Parameters;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Users;
using BGC.Utility;
using Stimuli;
using LightJson;
using UnityEngine;
using UnityEngine.UI;

public class SurveyPanelUI : ModePanel
{
    [Header("Input UI Elements")]
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text questionText;
    [SerializeField]
    private ToggleGroup toggleGroup;
    [SerializeField]
    private Toggle[] toggles;

    [SerializeField]
    private Text lowerboundText;
    [SerializeField]
    private Text upperboundText;


    [SerializeField]
    private Button quitButton;
    [SerializeField]
    private Button continueButton;


    private double startTime = 0;
    private BGC.Scripting.GlobalRuntimeContext scriptContext;


    private SurveyStageInfo surveyStageInfo;

    private void Awake()
    {

        quitButton.onClick.AddListener(QuitButtonPressed);
        continueButton.onClick.AddListener(ContinueButtonPressed);
        // Each of the first eleven toggles reports its own index, so toggle 3 stores a response of
        // 3. tempI gives every listener its own copy of the loop value instead of a shared i.
        for (int i = 0; i < 11; i++)
        {
            int tempI = i;
            toggles[tempI].onValueChanged.AddListener(delegate (bool newState)
            {
                TogglePressed(tempI, newState);
            });
        }
        // The twelfth toggle stores -1, a value outside the 0–10 range of the others.
        toggles[11].onValueChanged.AddListener(delegate (bool newState)
        {
            TogglePressed(-1, newState);
        });

        // In a locked session the battery cannot be abandoned from this panel.
        if (PlayerData.GlobalData.IsLocked)
        {
            quitButton.gameObject.SetActive(false);
        }
    }

    public void StartSurvey(SurveyStageInfo surveyStageInfo, BGC.Scripting.GlobalRuntimeContext runtimeContext)
    {
        // Parameters are initialized against the runtime context before any text is read from the
        // stage info.
        surveyStageInfo.InitializeParameters(runtimeContext);
        this.scriptContext = runtimeContext;
        this.surveyStageInfo = surveyStageInfo;
        titleText.text = surveyStageInfo.HeaderText;
        questionText.text = surveyStageInfo.QuestionText;
        lowerboundText.text = surveyStageInfo.LowerBoundText;
        upperboundText.text = surveyStageInfo.UpperBoundText;
        continueButton.interactable = true;

        // Used as the start timestamp of the Survey log entry written on Continue.
        startTime = Epoch.Time;

    }

    private void QuitButtonPressed()
    {
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.YesNo, "Confirm Quit", "Are you sure you want to quit this battery?", response =>
        {
            switch (response)
            {
                case ModalDialog.Response.Yes:
                    {
                        BatteryManager.AbortBattery();
                        break;
                    }

                case ModalDialog.Response.No:
                    {
                        break;
                    }

                default:
                    {
                        Debug.LogError(string.Format("Unexpected ModalDialog.Response: {0}", response));
                        break;
                    }
            }
        });

    }

    private void ContinueButtonPressed()
    {
        // Disabled first so that a second press cannot log and advance the same stage twice.
        continueButton.interactable = false;
        surveyStageInfo.PopulateScriptContextOutputs(scriptContext);

        var log = LogManager.GetBatteryLog();
        log.LogJsonObject("Survey", startTime, new JsonObject
            {
                {"Name", titleText.text },
                {"Question", questionText.text },
                {"LowerBound", lowerboundText.text },
                {"UpperBound", upperboundText.text },
                {"Response", surveyStageInfo.Response }

            });
        BatteryManager.AdvanceBatteryStage();
    }

    private void TogglePressed(int value, bool newState)
    {
        if (surveyStageInfo == null) {
            return;
        }
        // Only a toggle turning on changes the response. The off event sent to the toggle that was
        // selected before is ignored.
        if (newState)
        {
            continueButton.interactable = true;
            surveyStageInfo.Response = value;

        }
    }

    public override void FocusAcquired()
    {
        // Passing false clears the selection without firing the change callbacks. Continue is
        // disabled here, and a toggle press or StartSurvey enables it again.
        toggleGroup.SetAllTogglesOff(false);
        continueButton.interactable = false;
        surveyStageInfo?.Response = 0;
    }

    public override void FocusLost()
    {
        scriptContext = null;
        surveyStageInfo = null;
    }
}
