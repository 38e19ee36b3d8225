/*
 * Runs the task as one chain of coroutines: PrepareAssessment initializes the stage parameters,
 * opens the log and starts RunTask. RunTask steps through the instructions, practice and block
 * phases in order. Every phase goes through RunTrials, which fills a three-slot count array that
 * Practice and Block read afterwards. The buttons talk to the coroutines only through the response
 * and continued fields, which are set by the listeners added in Awake and reset before each wait.
 * FocusLost stops the whole chain.
 */
using System;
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

namespace Cognitive.DogsAndMonkeys
{
    /// <summary>
    /// Dogs and Monkeys task, the panel of DogsAndMonkeysTaskScene. A picture shows on the left or
    /// the right (leftPicture, rightPicture; Resources/DogsAndMonkeys/, blank placeholders): for a dog
    /// (the target) the answer is the button on its side, for a monkey the one on the other side,
    /// within ResponseTime seconds. The dogs, then the monkeys, each have a practice (with feedback,
    /// run again until it has the minimum correct) and a training block; then a mixed practice (run
    /// again the same way) and the mixed block. Each practice starts from an instructions page
    /// (continueButton). Trials go to the "DogsAndMonkeysLog" log, the summary to the battery log;
    /// with ShowScore an end screen shows the score (correct training and mixed answers).
    /// </summary>
    public class DogsAndMonkeysEngine : ModePanel
    {
        /// <summary>
        /// All durations are in seconds of Unity's scaled Time.time. A trial with no tap within
        /// ResponseTime is counted as no response.
        /// </summary>
        private const float ResponseTime = 3f;
        private const float FeedbackTime = 1f;
        private const float InterTrialTime = 0.5f;

        [SerializeField] private Image leftPicture;
        [SerializeField] private Image rightPicture;
        [SerializeField] private Button leftButton;
        [SerializeField] private Button rightButton;
        [SerializeField] private Text messageText;
        [SerializeField] private Button continueButton;

        private DogsAndMonkeysStageInfo stageInfo;
        private GeneralPartLog log;
        /// <summary>
        /// Holds -1 while a trial waits, 0 after a left tap and 1 after a right tap. These values
        /// match the side numbering in Trials, so RunTrials can compare them directly.
        /// </summary>
        private int response;
        /// <summary>
        /// Set by the continue button and polled by Instructions.
        /// </summary>
        private bool continued;

        private void Awake()
        {
            // The listeners only store values. The waiting coroutine picks them up on its next
            // frame.
            leftButton.onClick.AddListener(() => response = 0);
            rightButton.onClick.AddListener(() => response = 1);
            continueButton.onClick.AddListener(() => continued = true);
        }

        public override void FocusAcquired()
        {
            leftPicture.gameObject.SetActive(false);
            rightPicture.gameObject.SetActive(false);
            // The buttons stay disabled between trials. RunTrials enables them only while a
            // picture is shown.
            leftButton.interactable = rightButton.interactable = false;
            continueButton.gameObject.SetActive(false);
            messageText.text = "";
        }

        public override void FocusLost()
        {
            // Stopping here abandons RunTask mid-phase, so neither the End entry, the battery
            // summary nor the stage advance is written.
            StopAllCoroutines();
        }

        public void PrepareAssessment(DogsAndMonkeysStageInfo dogsAndMonkeysStageInfo, GlobalRuntimeContext scriptContext)
        {
            // The parameters are initialized before the stage info is kept, because RunTask reads
            // its counts from it.
            dogsAndMonkeysStageInfo.InitializeParameters(scriptContext);
            stageInfo = dogsAndMonkeysStageInfo;
            log = LogManager.CreateGeneralLog("DogsAndMonkeysLog", stageInfo.Serialize(), scriptContext.Serialize());
            StartCoroutine(RunTask());
        }

        /// <summary>The trials (side 0 left, 1 right; target or not) of the counts, in random order.</summary>
        private static List<(int side, bool target)> Trials(int leftTarget, int rightTarget, int leftNonTarget, int rightNonTarget)
        {
            // For example, Trials(2, 1, 0, 0) builds (0,true), (0,true), (1,true) before
            // shuffling. Zero counts simply contribute nothing.
            var trials = Enumerable.Repeat((0, true), leftTarget).Concat(Enumerable.Repeat((1, true), rightTarget))
                .Concat(Enumerable.Repeat((0, false), leftNonTarget)).Concat(Enumerable.Repeat((1, false), rightNonTarget)).ToList();
            trials.Shuffle();
            return trials;
        }

        private IEnumerator Instructions(string text)
        {
            messageText.text = text;
            // Resetting the flag before showing the button keeps an earlier tap from skipping this
            // page.
            continued = false;
            continueButton.gameObject.SetActive(true);
            yield return new WaitUntil(() => continued);
            continueButton.gameObject.SetActive(false);
            messageText.text = "";
        }

        private IEnumerator RunTask()
        {
            // The same start time is logged here and passed with the summary to the battery log.
            double startTime = Epoch.Time;
            log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "t", startTime } });
            int practice = stageInfo.NumPracticeRoundsEachSide, training = stageInfo.NumTrainingRoundsEachSide;
            var summary = new JsonObject();
            int score = 0, scored = 0;
            // Block runs without feedback and adds its results to the captured summary, score and
            // scored. The count slots are 0 correct, 1 wrong and 2 no response.
            IEnumerator Block(string phase, List<(int side, bool target)> trials)
            {
                int[] counts = new int[3];
                yield return RunTrials(phase, trials, false, counts);
                summary[phase] = new JsonObject { { "Trials", trials.Count }, { "Correct", counts[0] }, { "Wrong", counts[1] }, { "NoResponse", counts[2] } };
                score += counts[0];
                scored += trials.Count;
            }

            yield return Instructions("Dogs: tap the side the dog is on.");
            // Practice takes a factory rather than a list, so each repeat gets a newly shuffled
            // set of trials.
            yield return Practice("DogsPractice", () => Trials(practice, practice, 0, 0), stageInfo.NumPracticeMinCorrect);
            yield return Block("Dogs", Trials(training, training, 0, 0));
            yield return Instructions("Monkeys: tap the side away from the monkey.");
            yield return Practice("MonkeysPractice", () => Trials(0, 0, practice, practice), stageInfo.NumPracticeMinCorrect);
            yield return Block("Monkeys", Trials(0, 0, training, training));
            yield return Instructions("Dogs and monkeys: the dog's side for a dog, the other side for a monkey.");
            yield return Practice("MixedPractice", () => Trials(stageInfo.NumMixedPracticeLeftTargetRounds, stageInfo.NumMixedPracticeRightTargetRounds,
                stageInfo.NumMixedPracticeLeftNonTargetRounds, stageInfo.NumMixedPracticeRightNonTargetRounds), stageInfo.NumMixedPracticeMinCorrect);
            yield return Block("Mixed", Trials(stageInfo.NumMixedLeftTargetRounds, stageInfo.NumMixedRightTargetRounds,
                stageInfo.NumMixedLeftNonTargetRounds, stageInfo.NumMixedRightNonTargetRounds));

            // Only the block trials are scored. For example, with 10 training rounds per side and
            // 8 mixed trials, scored is 20 + 20 + 8 = 48.
            summary["Score"] = score;
            log.LogJsonObject(new JsonObject { { "Event", "End" }, { "t", Epoch.Time } });
            LogManager.GetBatteryLog().LogJsonObject("DogsAndMonkeys", startTime, summary);
            if (stageInfo.ShowEndingScore)
            {
                yield return Instructions($"Score: {score} of {scored}");
            }
            // The stage advances only after the optional score page has been continued.
            BatteryManager.AdvanceBatteryStage();
        }

        /// <summary>Runs the practice again until it has the minimum correct (at most all its trials).</summary>
        private IEnumerator Practice(string phase, Func<List<(int side, bool target)>> trials, int minCorrect)
        {
            int[] counts;
            do
            {
                counts = new int[3];
                var run = trials();
                // The threshold is capped at the run's size so it can always be reached. For
                // example, a minimum of 5 with 4 trials requires 4, and an empty run requires 0
                // and ends after one pass.
                minCorrect = Math.Min(minCorrect, run.Count);
                yield return RunTrials(phase, run, true, counts);
            } while (counts[0] < minCorrect);
        }

        /// <summary>Runs the trials, counting correct, wrong and no responses into counts.</summary>
        private IEnumerator RunTrials(string phase, List<(int side, bool target)> trials, bool feedback, int[] counts)
        {
            foreach ((int side, bool target) in trials)
            {
                // The pause comes before every trial, the first one included.
                yield return new WaitForSeconds(InterTrialTime);
                Image picture = side == 0 ? leftPicture : rightPicture;
                picture.sprite = Resources.Load<Sprite>(target ? "DogsAndMonkeys/dog" : "DogsAndMonkeys/monkey");
                picture.gameObject.SetActive(true);
                // The response is reset before the buttons are enabled, so only a tap during this
                // trial counts.
                response = -1;
                leftButton.interactable = rightButton.interactable = true;
                float onset = Time.time;
                // The wait ends on a tap or when 3 seconds have passed since the picture appeared,
                // whichever comes first.
                yield return new WaitUntil(() => response >= 0 || Time.time - onset >= ResponseTime);
                float rt = Time.time - onset;
                leftButton.interactable = rightButton.interactable = false;
                picture.gameObject.SetActive(false);

                // A dog wants its own side and a monkey the opposite side. For example, a monkey
                // on the left (side 0) needs response 1. No response (-1) never matches.
                bool correct = response == (target ? side : 1 - side);
                // A trial that is not correct is counted as no response if there was no tap, and
                // as wrong otherwise.
                counts[correct ? 0 : response < 0 ? 2 : 1]++;
                log.LogJsonObject(new JsonObject
                {
                    { "Event", "Trial" },
                    { "Phase", phase },
                    { "Side", side == 0 ? "left" : "right" },
                    { "Animal", target ? "dog" : "monkey" },
                    { "Response", response < 0 ? "" : response == 0 ? "left" : "right" },
                    { "Correct", correct },
                    { "RT", response < 0 ? JsonValue.Null : rt }
                });
                if (feedback)
                {
                    // Feedback appears only in practice runs and holds for FeedbackTime before the
                    // next inter-trial pause.
                    messageText.text = correct ? "Correct" : response < 0 ? "Too slow" : "Incorrect";
                    yield return new WaitForSeconds(FeedbackTime);
                    messageText.text = "";
                }
            }
        }
    }
}
