using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Extensions;
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Utility;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flanker task, the panel of the Flanker scene. Each trial shows a cue ("+") for the cue time
/// (with jitter, between half and one and a half of it), then a row of five pictures: the middle
/// one faces left or right, the four flankers the same way (congruent) or the other way. The answer
/// is the middle one's direction (leftButton, rightButton) within ResponseTime seconds. Each of the
/// four kinds of row runs AssessmentRoundsPerStim times, in random order. Arrows show arrows
/// everywhere; Cats and Dogs a dog in the middle and cats beside it (Resources/Flanker/, blank
/// placeholders). Trials go to the "FlankerLog" log, the summary to the battery log; without
/// SkipEndScreen an end screen waits for doneButton.
/// </summary>
public class FlankerEngine : ModePanel
{
    /// <summary>
    /// The stimulus kinds the Flanker stage offers.
    /// </summary>
    public enum StimType { Arrows, CatsAndDogs }

    private const float ResponseTime = 5f;
    private static readonly string[] Directions = { "left", "right" };

    [SerializeField] private Text cueText;
    [SerializeField] private Image[] items;
    [SerializeField] private Button leftButton;
    [SerializeField] private Button rightButton;
    [SerializeField] private Text endText;
    [SerializeField] private Button doneButton;

    private FlankerStageInfo stageInfo;
    private GeneralPartLog log;
    private int response;

    private void Awake()
    {
        leftButton.onClick.AddListener(() => response = 0);
        rightButton.onClick.AddListener(() => response = 1);
        doneButton.onClick.AddListener(() =>
        {
            doneButton.gameObject.SetActive(false);
            BatteryManager.AdvanceBatteryStage();
        });
    }

    public override void FocusAcquired()
    {
        Show(false, false);
        endText.gameObject.SetActive(false);
        doneButton.gameObject.SetActive(false);
    }

    public override void FocusLost()
    {
        StopAllCoroutines();
    }

    public void BeginTask(FlankerStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        stageInfo.InitializeParameters(scriptContext);
        this.stageInfo = stageInfo;
        log = LogManager.CreateGeneralLog("FlankerLog", stageInfo.Serialize(), scriptContext.Serialize());
        StartCoroutine(RunTrials());
    }

    private void Show(bool cue, bool row)
    {
        cueText.text = "+";
        cueText.gameObject.SetActive(cue);
        foreach (Image item in items)
        {
            item.gameObject.SetActive(row);
        }
        leftButton.interactable = rightButton.interactable = row;
    }

    private Sprite Picture(string animal, int direction) =>
        Resources.Load<Sprite>($"Flanker/{(stageInfo.StimType == StimType.Arrows ? "arrow" : animal)}_{Directions[direction]}");

    private IEnumerator RunTrials()
    {
        double startTime = Epoch.Time;
        log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "t", startTime } });

        // Middle direction (0 left, 1 right) and congruency: the four kinds of row.
        var trials = new List<(int direction, bool congruent)>();
        for (int round = 0; round < stageInfo.AssessmentRoundsPerStim; round++)
        {
            trials.AddRange(new[] { (0, true), (1, true), (0, false), (1, false) });
        }
        trials.Shuffle();

        int correct = 0, wrong = 0, noResponse = 0;
        var rts = new Dictionary<bool, List<float>> { [true] = new List<float>(), [false] = new List<float>() };
        for (int i = 0; i < trials.Count; i++)
        {
            (int direction, bool congruent) = trials[i];
            Show(true, false);
            yield return new WaitForSeconds((float)stageInfo.CueTime * (stageInfo.UsingJitter ? Random.Range(0.5f, 1.5f) : 1f));

            int flankers = congruent ? direction : 1 - direction;
            for (int item = 0; item < items.Length; item++)
            {
                items[item].sprite = item == items.Length / 2 ? Picture("dog", direction) : Picture("cat", flankers);
            }
            response = -1;
            Show(false, true);
            float onset = Time.time;
            yield return new WaitUntil(() => response >= 0 || Time.time - onset >= ResponseTime);
            float rt = Time.time - onset;
            Show(false, false);

            if (response < 0) noResponse++;
            else if (response == direction) { correct++; rts[congruent].Add(rt); }
            else wrong++;
            log.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Trial", i + 1 },
                { "Direction", Directions[direction] },
                { "Congruent", congruent },
                { "Response", response < 0 ? "" : Directions[response] },
                { "Correct", response == direction },
                { "RT", response < 0 ? JsonValue.Null : rt }
            });
        }

        log.LogJsonObject(new JsonObject { { "Event", "End" }, { "t", Epoch.Time } });
        LogManager.GetBatteryLog().LogJsonObject("Flanker", startTime, new JsonObject
        {
            { "Trials", trials.Count },
            { "Correct", correct },
            { "Wrong", wrong },
            { "NoResponse", noResponse },
            { "CongruentMeanRT", rts[true].Count > 0 ? rts[true].Average() : JsonValue.Null },
            { "IncongruentMeanRT", rts[false].Count > 0 ? rts[false].Average() : JsonValue.Null }
        });

        if (stageInfo.SkipEndScreen)
        {
            BatteryManager.AdvanceBatteryStage();
            yield break;
        }
        endText.text = $"Done: {correct} of {trials.Count} correct.";
        endText.gameObject.SetActive(true);
        doneButton.gameObject.SetActive(true);
    }
}
