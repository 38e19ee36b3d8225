/*
 * Two one-shot callbacks drive the screen. Show stores the step callback and builds one button per
 * step, and ShowFeedback stores the Continue callback. SelectStep and Continue clear their
 * callback before invoking it, so a repeated click does nothing until a new callback is set.
 * Initialize writes only the progress line, which Show rewrites each time. Minimize removes the
 * step buttons, hides Exit and calls back at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ADHD.Progression.PART;
using SOM.Core;
using UnityEngine;
using UnityEngine.UI;

namespace ADHD.Progression.UI
{
    /// <summary>
    /// The ADHD progression's screen, kept loaded through the session: the progress bar, the
    /// session's steps to pick from (done ones marked; Exit picks -1), and the feedback panels
    /// after a stage and at the session's end, each closed with Continue.
    /// </summary>
    public class ProgressionUIManager : MonoBehaviour
    {
        [SerializeField] private Text progressText;
        [SerializeField] private Transform stepButtonContainer;
        [SerializeField] private Button exitButton;
        [SerializeField] private Text feedbackText;
        [SerializeField] private Button continueButton;

        private Action<int> onStepSelected;
        private Action onContinue;

        /// <summary>
        /// Buttons get their captions once here, and Exit, the feedback text and Continue stay
        /// hidden until Show or a feedback call turns them on.
        /// </summary>
        private void Awake()
        {
            exitButton.GetComponentInChildren<Text>().text = "Exit";
            exitButton.onClick.AddListener(() => SelectStep(-1));
            continueButton.GetComponentInChildren<Text>().text = "Continue";
            continueButton.onClick.AddListener(Continue);
            exitButton.gameObject.SetActive(false);
            feedbackText.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
        }

        public void Initialize(ProgressionUIConfig config)
        {
            progressText.text = $"Session {config.progressCurSessionNumber} of {config.progressMaxSessionNumber}";
        }

        /// <summary>
        /// Lists the session's steps ("step1", "step2"...); a pick gives its index.
        /// </summary>
        public void Show(ProgressionUIConfig config, bool isGamified, Action<int> onSelected)
        {
            Initialize(config);
            onStepSelected = onSelected;
            // Removes the buttons of an earlier Show so the steps are not listed twice.
            ClearSteps();
            List<ProgressionScheme.Step> steps = config.progressionScheme.GetSteps(config.progressionSessionId);
            for (int i = 0; i < steps.Count; i++)
            {
                // A per-iteration copy is needed because the loop variable is shared: capturing i
                // would give every button steps.Count.
                int index = i;
                var go = new GameObject($"step{i + 1}", typeof(Image), typeof(Button));
                go.transform.SetParent(stepButtonContainer, false);
                var caption = new GameObject("Text", typeof(Text));
                caption.transform.SetParent(go.transform, false);
                // Completion is looked up by the step's index in the session. Example: with steps
                // "A" and "B" and step 0 completed, the buttons step1 and step2 read "A (done)"
                // and "B".
                caption.GetComponent<Text>().text = steps[i].name + (config.savedState.IsStepCompleted(config.progressionSessionId, i) ? " (done)" : "");
                go.GetComponent<Button>().onClick.AddListener(() => SelectStep(index));
            }
            exitButton.gameObject.SetActive(true);
        }

        public void Minimize(Action done)
        {
            ClearSteps();
            exitButton.gameObject.SetActive(false);
            done?.Invoke();
        }

        public void ShowEndStageFeedback(ProgressionFeedbackData data, int numRuns, int numExpectedRuns, Action done, bool isGamified)
        {
            // Example: section "N-Back", items "Items" 12, score "Score" 80, run 2 of 3 gives
            // "N-Back: Items 12, Score 80 (run 2 of 3)".
            ShowFeedback($"{data.sectionLabel}: {data.itemsLabel} {data.itemsValueText}, {data.scoreLabel} {data.scoreValueText} (run {numRuns} of {numExpectedRuns})", done);
        }

        public void ShowEndStageSuccessFailFeedback(ProgressionFeedbackData data, Action done, AdhdSuccessFailEndLevelScreen screen, bool isGamified)
        {
            ShowFeedback($"{data.sectionLabel}: {(data.taskFailed ? screen.FailText : screen.SuccessText)}", done);
        }

        public void ShowSessionFeedback(List<ProgressionFeedbackCumulativeData> data, Action done, bool isGamified)
        {
            // Adds one line per game after the heading; an empty list leaves just "Session
            // complete".
            ShowFeedback("Session complete" + string.Concat(data.Select(x => $"\n{x.game}: {x.itemsLabel} {x.itemsValueText}, {x.scoreLabel} {x.scoreValueText}")), done);
        }

        private void ShowFeedback(string text, Action done)
        {
            feedbackText.text = text;
            feedbackText.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            onContinue = done;
        }

        private void Continue()
        {
            feedbackText.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            // The stored callback is cleared before it is invoked, so a callback that opens the
            // next feedback panel keeps its new callback.
            Action done = onContinue;
            onContinue = null;
            done?.Invoke();
        }

        private void SelectStep(int index)
        {
            Action<int> selected = onStepSelected;
            onStepSelected = null;
            selected?.Invoke(index);
        }

        private void ClearSteps()
        {
            // Destroying while iterating works because Unity destroys objects at the end of the
            // frame, not during the loop.
            foreach (Transform child in stepButtonContainer)
            {
                Destroy(child.gameObject);
            }
        }
    }
}
