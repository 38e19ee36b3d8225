using System;
using UnityEngine;
using UnityEngine.UI;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

/// <summary>
/// Break screen of a battery: shows the break's text and the time left. At zero the break ends by
/// itself when it ends automatically, else Continue ends it; a skippable break may be ended early
/// with Skip. Ending advances the battery.
/// </summary>
public class BreakPanelUI : ModePanel
{
    [Header("Break UI Elements")]
    [SerializeField]
    private Text breakText;
    [SerializeField]
    private Text timerText;
    [SerializeField]
    private Button continueButton;
    [SerializeField]
    private Button skipButton;

    double endTime;
    bool automaticallyEnd;
    bool running;

    void Awake()
    {
        continueButton.onClick.AddListener(EndBreak);
        skipButton.onClick.AddListener(EndBreak);
    }

    void Update()
    {
        if (!running)
        {
            return;
        }

        double timeLeft = Math.Max(0, endTime - Time.timeAsDouble);
        int seconds = (int)Math.Ceiling(timeLeft);
        timerText.text = $"{seconds / 60}:{seconds % 60:00}";

        if (timeLeft > 0)
        {
            return;
        }

        if (automaticallyEnd)
        {
            EndBreak();
        }
        else if (!continueButton.gameObject.activeSelf)
        {
            // Once the time is up, a break that does not end by itself waits for Continue.
            skipButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
        }
    }

    public void StartBreak(BreakStageInfo breakStageInfo, GlobalRuntimeContext scriptContext)
    {
        StartBreak(breakStageInfo.BreakText, breakStageInfo.BreakDuration, breakStageInfo.AutomaticallyEndBreak,
            breakStageInfo.AllowSkipBreak, scriptContext);
    }

    public void StartBreak(string breakText, int breakDuration, bool automaticallyEnd, bool allowSkip, GlobalRuntimeContext scriptContext)
    {
        this.breakText.text = breakText;
        this.automaticallyEnd = automaticallyEnd;
        endTime = Time.timeAsDouble + breakDuration;
        continueButton.gameObject.SetActive(false);
        skipButton.gameObject.SetActive(allowSkip);
        running = true;
        Update();
    }

    private void EndBreak()
    {
        // Ends once: a second press, or the timer after a press, does nothing.
        if (!running)
        {
            return;
        }
        running = false;
        continueButton.gameObject.SetActive(false);
        skipButton.gameObject.SetActive(false);
        BatteryManager.AdvanceBatteryStage();
    }

    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
    }
}
