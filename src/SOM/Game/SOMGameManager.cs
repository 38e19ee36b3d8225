/*
 * Each SOM trial is driven by events from the task event manager: the stimulus is set up, then the
 * answer mode, and StartTrial starts the music and the answer coroutine together. The answer goes
 * back through the callback from AddListenerSom. pendingOutput and mayAnswer are shared by the
 * answer coroutines and the click handlers. A click counts only while mayAnswer is set and
 * pendingOutput is the kind it expects. Respond clears both and the callback, so a trial's answer
 * reaches the task at most once. Each coroutine compares pendingOutput with the output it made to
 * learn whether an answer already went.
 */
using System;
using System.Collections;
using System.Linq;
using BGC.Utility;
using SOM.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// The SOM game scene's manager: it answers the SOM tasks' events on the TaskEventManager. It
    /// has the stimulus manager set up and play each trial, shows the instructions and the
    /// feedback, takes the answer (MART: taps on the instrument buttons while the music plays;
    /// SMET: Same or Different once the music has ended, or during its last clip set when early
    /// answers are allowed, with a timeout from the music's end; Listening: taps on the clip-set
    /// slots, then Continue) and hands it to the task through the callback it was given.
    /// </summary>
    public class SOMGameManager : MonoBehaviour
    {
        [SerializeField] private SOMStimulusManager stimulusManager;
        [SerializeField] private Text instructionsText;
        [SerializeField] private Text feedbackText;
        [SerializeField] private Button leftAnswerButton;
        [SerializeField] private Button rightAnswerButton;
        [SerializeField] private Button continueButton;

        /// <summary>
        /// Kept from SetupTrialStimulus so the instructions, SMET's last clip set and
        /// AllowEarlyFadeOut can be read later in the trial.
        /// </summary>
        private ISomStimulusConfig stimulusConfig;
        private ISomResponseConfig responseConfig;
        /// <summary>
        /// A one-shot callback: Respond takes it and sets it to null, so an answer given before
        /// AddListenerSom registers a new one is lost.
        /// </summary>
        private Action<ISomResponseOutput> respond;
        /// <summary>
        /// The answer being collected; null when none is open. Coroutines compare it by reference
        /// with their own output.
        /// </summary>
        private ISomResponseOutput pendingOutput;
        /// <summary>
        /// Stopped at the next SetupTrialResponse so the last trial's coroutine cannot answer into
        /// the new one.
        /// </summary>
        private Coroutine responseRoutine;
        private bool mayAnswer;

        /// <summary>
        /// The SOM activity running, with the instrument keys of all its buttons.
        /// </summary>
        public SomActivitySetupCoordinator Activity { get; private set; }

        /// <summary>
        /// Looked up on every use, inactive children included; it can be null, which HideControls
        /// allows for.
        /// </summary>
        private StageManager Stage => stimulusManager.GetComponentInChildren<StageManager>(true);

        private void Awake()
        {
            // Left is index 0 and right is 1; AnswerSmet maps the index through SwapButtons to
            // Same or Different.
            leftAnswerButton.onClick.AddListener(() => AnswerSmet(0));
            rightAnswerButton.onClick.AddListener(() => AnswerSmet(1));
            continueButton.onClick.AddListener(AnswerListening);
            HideControls();
        }

        private void OnEnable()
        {
            // Every subscription here has a matching Unsubscribe in OnDisable with the same key
            // and type; a handler added to one list without the other stays subscribed after the
            // object is disabled.
            TaskEventManager events = TaskEventManager.Instance;
            events.Subscribe<SomActivitySetupCoordinator>("SetupActivity", SetupActivity);
            events.Subscribe<Action>("TransitionIntoTask", Transition);
            events.Subscribe<Action>("TransitionOutFromTask", Transition);
            events.Subscribe<ITaskViewConfig>(TaskEvent.SetupTrialStimulus, SetupTrialStimulus);
            events.Subscribe<ITaskViewConfig>(TaskEvent.SetupTrialResponse, SetupTrialResponse);
            events.Subscribe<Action<ISomResponseOutput>>("AddListenerSom", AddListenerSom);
            events.Subscribe<ITaskTrialFeedbackProperties, Action>("ShowFeedbackWithCallback", ShowFeedback);
            events.Subscribe("ShowInstructions", ShowInstructions);
            events.Subscribe("HideInstructions", HideInstructions);
            events.Subscribe("StartTrial", StartTrial);
            events.Subscribe<bool>(TaskEvent.Pause, Pause);
            events.Subscribe<int>("tap", TutorialTap);
            events.Subscribe("tapCorrect", TutorialTapCorrect);
            events.Subscribe("tapIncorrect", TutorialTapIncorrect);
            // A scripted Continue takes the same path and guards as the real Continue button.
            events.Subscribe("tapContinue", AnswerListening);
            events.Subscribe<Action>("AddSetupReadyCallback", AddSetupReadyCallback);
            events.Subscribe<Action>("AddInstructionsDoneCallback", AddInstructionsDoneCallback);
            events.Subscribe<Action>("WaitForStimStart", WaitForStimStart);
            events.Subscribe<Action>("WaitForStimChange", WaitForStimChange);
            events.Subscribe<Action>("WaitForStimFinish", WaitForStimFinish);
        }

        private void OnDisable()
        {
            TaskEventManager events = TaskEventManager.Instance;
            events.Unsubscribe<SomActivitySetupCoordinator>("SetupActivity", SetupActivity);
            events.Unsubscribe<Action>("TransitionIntoTask", Transition);
            events.Unsubscribe<Action>("TransitionOutFromTask", Transition);
            events.Unsubscribe<ITaskViewConfig>(TaskEvent.SetupTrialStimulus, SetupTrialStimulus);
            events.Unsubscribe<ITaskViewConfig>(TaskEvent.SetupTrialResponse, SetupTrialResponse);
            events.Unsubscribe<Action<ISomResponseOutput>>("AddListenerSom", AddListenerSom);
            events.Unsubscribe<ITaskTrialFeedbackProperties, Action>("ShowFeedbackWithCallback", ShowFeedback);
            events.Unsubscribe("ShowInstructions", ShowInstructions);
            events.Unsubscribe("HideInstructions", HideInstructions);
            events.Unsubscribe("StartTrial", StartTrial);
            events.Unsubscribe<bool>(TaskEvent.Pause, Pause);
            events.Unsubscribe<int>("tap", TutorialTap);
            events.Unsubscribe("tapCorrect", TutorialTapCorrect);
            events.Unsubscribe("tapIncorrect", TutorialTapIncorrect);
            events.Unsubscribe("tapContinue", AnswerListening);
            events.Unsubscribe<Action>("AddSetupReadyCallback", AddSetupReadyCallback);
            events.Unsubscribe<Action>("AddInstructionsDoneCallback", AddInstructionsDoneCallback);
            events.Unsubscribe<Action>("WaitForStimStart", WaitForStimStart);
            events.Unsubscribe<Action>("WaitForStimChange", WaitForStimChange);
            events.Unsubscribe<Action>("WaitForStimFinish", WaitForStimFinish);
        }

        #region Activity
        private void SetupActivity(SomActivitySetupCoordinator activity)
        {
            Activity = activity;
        }

        /// <summary>
        /// The move into or out of a task: the stage is cleared and the task goes on at once.
        /// </summary>
        private void Transition(Action done)
        {
            HideControls();
            done?.Invoke();
        }
        #endregion

        #region Trial
        private void SetupTrialStimulus(ITaskViewConfig config)
        {
            // Other view configs are ignored, and the previous stimulusConfig stays.
            if (config is ISomStimulusConfig somConfig)
            {
                stimulusConfig = somConfig;
                HideControls();
                stimulusManager.ResetForNewTrial();
                stimulusManager.SetupTrial(somConfig);
            }
        }

        private void SetupTrialResponse(ITaskViewConfig config)
        {
            if (!(config is ISomResponseConfig somConfig))
            {
                return;
            }
            responseConfig = somConfig;
            // Closes any answer left open from the last trial before the new mode is set up.
            pendingOutput = null;
            mayAnswer = false;
            if (responseRoutine != null)
            {
                StopCoroutine(responseRoutine);
            }
            // SMET answers with the left and right buttons, so only MART and Listening route
            // stage-button clicks to OnStageButtonClicked.
            if (somConfig.Mode != SomTaskType.SMET)
            {
                Stage.CreateButtonManagerIfNotExist(somConfig.Mode);
                Stage.ButtonManager.AddListener(OnStageButtonClicked);
            }
            if (somConfig is ISomMartResponseConfig martConfig)
            {
                // Only MART builds its instrument buttons here, in a coroutine, with asSlots
                // false.
                StartCoroutine(Stage.CreateButtonsRoutine(martConfig.Buttons, false));
            }
        }

        private void AddListenerSom(Action<ISomResponseOutput> listener)
        {
            respond = listener;
        }

        private void AddSetupReadyCallback(Action done)
        {
            // Polls TrialSetupCompleted every frame and calls done as soon as it is true, with no
            // extra delay.
            StartCoroutine(WhenThen(() => stimulusManager.TrialSetupCompleted, 0f, done));
        }

        private void ShowInstructions()
        {
            // A missing config or missing instructions give empty text and a hidden label.
            string text = stimulusConfig?.Instructions?.text;
            instructionsText.text = text ?? "";
            instructionsText.gameObject.SetActive(!string.IsNullOrEmpty(text));
        }

        private void AddInstructionsDoneCallback(Action done)
        {
            // The condition holds at once, so done waits only for the instructions' duration; with
            // no duration there is no timed wait.
            StartCoroutine(WhenThen(() => true, stimulusConfig?.Instructions?.duration ?? 0f, done));
        }

        private void HideInstructions()
        {
            instructionsText.gameObject.SetActive(false);
        }

        private void StartTrial()
        {
            // The music starts before the answer coroutine. An answer config that is none of the
            // three kinds starts no coroutine, and no answer is given.
            stimulusManager.RunTrial();
            responseRoutine = responseConfig switch
            {
                ISomMartResponseConfig mart => StartCoroutine(MartResponse(mart)),
                ISomSmetResponseConfig smet => StartCoroutine(SmetResponse(smet)),
                ISomListeningResponseConfig listening => StartCoroutine(ListeningResponse(listening)),
                _ => null
            };
        }

        private void Pause(bool paused)
        {
            stimulusManager.IsPaused = paused;
        }
        #endregion

        #region Answers
        /// <summary>
        /// MART: taps count while the music plays; the answer goes when it ends, or at once on the
        /// one tap a single-tap trial asks for (the music then fades out).
        /// </summary>
        private IEnumerator MartResponse(ISomMartResponseConfig config)
        {
            var output = new SomMartResponseOutput { StartTimeEpoch = Epoch.Time };
            pendingOutput = output;
            mayAnswer = true;
            Stage.ButtonManager.SetInteractable(true);
            // Ends when the music ends, or when pendingOutput is no longer this output because a
            // single-tap answer was already sent.
            yield return new WaitUntil(() => stimulusManager.StimulusFinished || pendingOutput != output);
            if (pendingOutput == output)
            {
                output.ResponseTimeEpoch = Epoch.Time;
                Respond(output);
            }
        }

        /// <summary>
        /// SMET: Same and Different show once the answer may be given; without an answer the trial
        /// times out the response timeout after the music's end.
        /// </summary>
        private IEnumerator SmetResponse(ISomSmetResponseConfig config)
        {
            yield return new WaitUntil(() => config.AllowEarlyResponses ? stimulusManager.SmetEarlyResponsePointReached : stimulusManager.StimulusFinished);
            // When the early point is reached before the end, the expected end is now plus the
            // last clip set's full play time times 1000; for example, a play time of 4 puts
            // stimulusEndTimeEpoch 4000 after StartTimeEpoch.
            float remaining = stimulusManager.StimulusFinished ? 0f
                : (stimulusConfig as ISomSmetStimulusConfig)?.ClipSets.Last().CalcTotalPlayTime() ?? 0f;
            var output = new SomSmetResponseOutput
            {
                StartTimeEpoch = Epoch.Time,
                correctAnswerIsSame = config.CorrectAnswerIsSame,
                stimulusEndTimeEpoch = Epoch.Time + remaining * 1000.0
            };
            pendingOutput = output;
            mayAnswer = true;
            // SwapButtons puts Different on the left and Same on the right.
            ShowAnswerButton(leftAnswerButton, config.SwapButtons ? config.DifferentButtonLabel : config.SameButtonLabel);
            ShowAnswerButton(rightAnswerButton, config.SwapButtons ? config.SameButtonLabel : config.DifferentButtonLabel);

            yield return new WaitUntil(() => stimulusManager.StimulusFinished || pendingOutput != output);
            if (pendingOutput != output)
            {
                yield break;
            }
            // The estimated end is replaced by the real time the music ended.
            output.stimulusEndTimeEpoch = Epoch.Time;
            // With no positive timeout the coroutine ends here, and the answer stays open until a
            // button is pressed.
            if (config.ResponseTimeoutDuration > 0f)
            {
                yield return new WaitForSeconds(config.ResponseTimeoutDuration);
                // An answer given during the wait already went through Respond, so it must not be
                // sent again.
                if (pendingOutput != output)
                {
                    yield break;
                }
                output.TimedOut = true;
                output.ResponseTimeEpoch = Epoch.Time;
                Respond(output);
            }
        }

        private IEnumerator ListeningResponse(ISomListeningResponseConfig config)
        {
            // The answer is open from the start of the trial. The coroutine ends at once, and only
            // Continue or a scripted Continue completes it.
            pendingOutput = new SomListeningResponseOutput { StartTimeEpoch = Epoch.Time };
            mayAnswer = true;
            ShowAnswerButton(continueButton, config.ContinueButtonLabel);
            yield break;
        }

        private void OnStageButtonClicked(int buttonIndex)
        {
            // Taps before the answer opens, or after it has been sent, are dropped.
            if (!mayAnswer)
            {
                return;
            }
            var press = new SomListeningResponseOutput.ButtonPress { buttonIndex = buttonIndex, time = Epoch.Time };
            if (pendingOutput is SomListeningResponseOutput listening)
            {
                listening.ButtonPresses.Add(press);
            }
            else if (pendingOutput is SomMartResponseOutput mart && responseConfig is ISomMartResponseConfig config)
            {
                mart.ButtonPresses.Add(press);
                // The index must be within the trial's MART buttons; the tapped instrument's key
                // is logged with the press.
                mart.TappedInstruments.Add(config.Buttons[buttonIndex].instrumentConfigKey);
                // Both flags are needed to end early: fade the music and answer with the tap's
                // time. MartResponse then finds pendingOutput changed and sends nothing more.
                if (config.EndTrialEarlyForSingleTap && config.ExpectedTapCount == 1)
                {
                    stimulusManager.RequestFadeOut();
                    mart.ResponseTimeEpoch = press.time;
                    Respond(mart);
                }
            }
        }

        private void AnswerSmet(int buttonIndex)
        {
            // Acts only while a SMET answer is open and the trial's config is SMET.
            if (!mayAnswer || !(pendingOutput is SomSmetResponseOutput output) || !(responseConfig is ISomSmetResponseConfig config))
            {
                return;
            }
            // XOR with SwapButtons: left with no swap gives Same (true); left with swap gives
            // Different (false); right with swap gives Same.
            output.selectedSame = (buttonIndex == 0) != config.SwapButtons;
            output.ResponseTimeEpoch = Epoch.Time;
            // The fade runs only while the music is still playing and the stimulus config allows
            // it.
            if (!stimulusManager.StimulusFinished && stimulusConfig.AllowEarlyFadeOut)
            {
                stimulusManager.RequestFadeOut();
            }
            Respond(output);
        }

        private void AnswerListening()
        {
            if (!mayAnswer || !(pendingOutput is SomListeningResponseOutput output))
            {
                return;
            }
            // True only if the music had finished when Continue was pressed; a Listening trial is
            // scored on this.
            output.AllClipSetsHeard = stimulusManager.StimulusFinished;
            output.ResponseTimeEpoch = Epoch.Time;
            Respond(output);
        }

        /// <summary>
        /// Hands the answer to the task once; the answer controls go.
        /// </summary>
        private void Respond(ISomResponseOutput output)
        {
            // State is cleared before the listener runs, so a click or coroutine during or after
            // the call finds no answer open.
            mayAnswer = false;
            pendingOutput = null;
            HideControls();
            Action<ISomResponseOutput> listener = respond;
            respond = null;
            listener?.Invoke(output);
        }
        #endregion

        #region Tutorial
        private void TutorialTap(int buttonIndex)
        {
            // The scripted click plays on the stage and then counts like a real tap, subject to
            // the same mayAnswer guard.
            stimulusManager.DoTutorialButtonClick(buttonIndex);
            OnStageButtonClicked(buttonIndex);
        }

        private void TutorialTapCorrect()
        {
            stimulusManager.DoTutorialCorrectButtonClick();
            AnswerTutorial(true);
        }

        private void TutorialTapIncorrect()
        {
            stimulusManager.DoTutorialIncorrectButtonClick();
            AnswerTutorial(false);
        }

        /// <summary>
        /// A tutorial's scripted SMET answer: the right or the wrong button.
        /// </summary>
        private void AnswerTutorial(bool correct)
        {
            if (responseConfig is ISomSmetResponseConfig config)
            {
                // For example, correct true with CorrectAnswerIsSame true gives same true, which
                // is index 0 unswapped and index 1 swapped; correct false flips the choice.
                bool same = config.CorrectAnswerIsSame == correct;
                AnswerSmet(same != config.SwapButtons ? 0 : 1);
            }
        }

        /// <summary>
        /// These three hand the tutorial's callback to the stimulus manager to call on the matching
        /// stimulus event.
        /// </summary>
        private void WaitForStimStart(Action done) => stimulusManager.AddStimStartedCallback(done);

        private void WaitForStimChange(Action done) => stimulusManager.AddStimClipChangedCallback(done);

        private void WaitForStimFinish(Action done) => stimulusManager.AddStimFinishedCallback(done);
        #endregion

        #region Feedback
        /// <summary>
        /// Shows Correct, Incorrect or Too slow for the feedback duration of the trial's answer
        /// config (none without one), then calls back.
        /// </summary>
        private void ShowFeedback(ITaskTrialFeedbackProperties properties, Action done)
        {
            // Listening and unknown configs get zero, so no feedback shows and done is called at
            // once.
            float duration = responseConfig switch
            {
                ISomSmetResponseConfig smet => smet.FeedbackDuration,
                ISomMartResponseConfig mart => mart.FeedbackDuration,
                _ => 0f
            };
            if (!(properties is SomTaskFeedbackProperties feedback) || duration <= 0f)
            {
                done?.Invoke();
                return;
            }
            // A timeout wins over the correct flag.
            feedbackText.text = feedback.TimedOut ? "Too slow" : feedback.IsCorrect ? "Correct" : "Incorrect";
            feedbackText.gameObject.SetActive(true);
            // The text is hidden before done is called, so the next step starts with a clean
            // stage.
            StartCoroutine(WhenThen(() => true, duration, () =>
            {
                feedbackText.gameObject.SetActive(false);
                done?.Invoke();
            }));
        }
        #endregion

        private void ShowAnswerButton(Button button, string label)
        {
            button.GetComponentInChildren<Text>(true).text = label;
            button.gameObject.SetActive(true);
        }

        private void HideControls()
        {
            leftAnswerButton.gameObject.SetActive(false);
            rightAnswerButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            instructionsText.gameObject.SetActive(false);
            feedbackText.gameObject.SetActive(false);
            // The stage or its button manager may not exist yet, for example when called from
            // Awake.
            Stage?.ButtonManager?.SetInteractable(false);
        }

        private static IEnumerator WhenThen(Func<bool> condition, float delay, Action then)
        {
            // Checks the condition once per frame, then waits the delay only if it is positive,
            // then runs the action.
            yield return new WaitUntil(condition);
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }
            then?.Invoke();
        }
    }
}
