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

namespace ER40
{
    /// <summary>
    /// ER40 emotion recognition task, the panel of ER40Scene. A face is shown for the cue time and
    /// the answer is its emotion, one button an emotion, within the response time from the face's
    /// onset. Which face shows which emotion is the faceEmotions data file ("face,emotion" lines; the
    /// faces are Resources/ER40/, blank placeholders). With the tutorial, an instructions page comes
    /// first. The practice (PracticeRoundsPerStim faces of each emotion, with feedback) runs again
    /// while it has more errors than PracticeNumberOfPossibleErrors; the assessment shows
    /// AssessmentRoundsPerStim faces of each emotion (an emotion's faces in turn), in random order.
    /// Trials go to the "ER40Log" log, the summary to the battery log.
    /// </summary>
    public class ER40Engine : ModePanel
    {
        private const float FeedbackTime = 1f;

        [SerializeField] private TextAsset faceEmotions;
        [SerializeField] private Image face;
        [SerializeField] private Button[] emotionButtons;
        [SerializeField] private Text messageText;
        [SerializeField] private Button startButton;

        private ER40StageInfo stageInfo;
        private GeneralPartLog log;
        private List<(string face, string emotion)> faces;
        private string[] emotions;
        private int response;
        private bool started;

        private void Awake()
        {
            for (int i = 0; i < emotionButtons.Length; i++)
            {
                int index = i;
                emotionButtons[i].onClick.AddListener(() => response = index);
            }
            startButton.onClick.AddListener(() => started = true);
        }

        public override void FocusAcquired()
        {
            face.gameObject.SetActive(false);
            ShowChoices(false);
            startButton.gameObject.SetActive(false);
            messageText.text = "";
        }

        public override void FocusLost()
        {
            StopAllCoroutines();
        }

        public void BeginTask(ER40StageInfo stageInfo, GlobalRuntimeContext scriptContext)
        {
            stageInfo.InitializeParameters(scriptContext);
            this.stageInfo = stageInfo;
            faces = faceEmotions.text.Split('\n').Skip(1).Where(line => line.Trim() != "")
                .Select(line => line.Trim().Split(',')).Select(f => (f[0], f[1])).ToList();
            emotions = faces.Select(f => f.emotion).Distinct().ToArray();
            for (int i = 0; i < emotionButtons.Length; i++)
            {
                emotionButtons[i].gameObject.SetActive(i < emotions.Length);
                if (i < emotions.Length)
                {
                    emotionButtons[i].GetComponentInChildren<Text>().text = emotions[i];
                }
            }
            log = LogManager.CreateGeneralLog("ER40Log", stageInfo.Serialize(), scriptContext.Serialize());
            StartCoroutine(RunTask());
        }

        private void ShowChoices(bool shown)
        {
            foreach (Button button in emotionButtons)
            {
                button.interactable = shown;
            }
        }

        /// <summary>Per emotion, the next count of its faces, in turn; all in random order.</summary>
        private List<(string face, string emotion)> Trials(int roundsPerStim)
        {
            var trials = new List<(string face, string emotion)>();
            foreach (string emotion in emotions)
            {
                var ofEmotion = faces.Where(f => f.emotion == emotion).ToList();
                trials.AddRange(Enumerable.Range(0, roundsPerStim).Select(i => ofEmotion[i % ofEmotion.Count]));
            }
            trials.Shuffle();
            return trials;
        }

        private IEnumerator RunTask()
        {
            double startTime = Epoch.Time;
            log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "t", startTime } });
            if (stageInfo.EnableTutorial)
            {
                messageText.text = "You will see faces. Choose the emotion each face shows: " + string.Join(", ", emotions) + ".";
                started = false;
                startButton.gameObject.SetActive(true);
                yield return new WaitUntil(() => started);
                startButton.gameObject.SetActive(false);
                messageText.text = "";
            }

            int[] score;
            do
            {
                score = new int[3];
                yield return RunTrials("Practice", Trials(stageInfo.PracticeRoundsPerStim), score);
            } while (score[1] + score[2] > stageInfo.PracticeNumberOfPossibleErrors);

            score = new int[3];
            var trials = Trials(stageInfo.AssessmentRoundsPerStim);
            yield return RunTrials("Assessment", trials, score);

            log.LogJsonObject(new JsonObject { { "Event", "End" }, { "t", Epoch.Time } });
            LogManager.GetBatteryLog().LogJsonObject("ER40", startTime, new JsonObject
            {
                { "Trials", trials.Count },
                { "Correct", score[0] },
                { "Wrong", score[1] },
                { "NoResponse", score[2] }
            });
            BatteryManager.AdvanceBatteryStage();
        }

        /// <summary>Runs the trials, counting correct, wrong and no responses into score.</summary>
        private IEnumerator RunTrials(string phase, List<(string face, string emotion)> trials, int[] score)
        {
            bool practice = phase == "Practice";
            foreach ((string faceName, string emotion) in trials)
            {
                face.sprite = Resources.Load<Sprite>("ER40/" + faceName);
                face.gameObject.SetActive(true);
                response = -1;
                ShowChoices(true);
                float onset = Time.time;
                yield return new WaitUntil(() => response >= 0 || Time.time - onset >= stageInfo.CueTime);
                face.gameObject.SetActive(false);
                yield return new WaitUntil(() => response >= 0 || Time.time - onset >= stageInfo.ResponseTime);
                float rt = Time.time - onset;
                ShowChoices(false);

                bool correct = response >= 0 && emotions[response] == emotion;
                score[correct ? 0 : response < 0 ? 2 : 1]++;
                log.LogJsonObject(new JsonObject
                {
                    { "Event", "Trial" },
                    { "Phase", phase },
                    { "Face", faceName },
                    { "Emotion", emotion },
                    { "Response", response < 0 ? "" : emotions[response] },
                    { "Correct", correct },
                    { "RT", response < 0 ? JsonValue.Null : rt }
                });
                if (practice)
                {
                    messageText.text = correct ? "Correct" : response < 0 ? "Too slow" : "Incorrect";
                    yield return new WaitForSeconds(FeedbackTime);
                    messageText.text = "";
                }
            }
        }
    }
}
