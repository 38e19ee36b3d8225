/*
 * Drives one trial screen per presentation. DoPresent fills in the rule, the stimulus and the
 * answer shapes and records when it showed. It then schedules the stimulus to hide and, on a swap
 * trial, a delayed swap before the answers open. A presentation counter shared with DoDismiss lets
 * delayed callbacks from an earlier presentation see that they are stale and do nothing. Clicks
 * and presses go through Answer, which filters them by the accepting flag and the configured input
 * method and hands the index to TappedButton. ConstructResponseOutput then packs that choice with
 * the three recorded times.
 */
using System;
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace PolyRules
{
    /// <summary>
    /// The PolyRules trial screen: the rule, the stimulus (hidden after the stimulus display time)
    /// and the two answers, each labelled with its shape. On a swap trial the answers first trade
    /// places over the swap duration. An answer is given by a click, or by the press alone with the
    /// PointerDown input method; Answer1 is 0 and Answer2 is 1 wherever they stand.
    /// </summary>
    public class PolyRulesTaskResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private PolyRulesTaskViewElements _elements => Elements as PolyRulesTaskViewElements;
        private PolyRulesTaskResponseViewConfig _config => Config as PolyRulesTaskResponseViewConfig;

        private int presentation;
        private bool accepting;
        private double presentationTime;
        private double responseStartTime;
        private double responseTime;

        protected override bool DoPresent()
        {
            // Each presentation takes a new number, which the delayed callbacks below capture.
            // They act only if nothing has bumped the counter since: after a dismiss, current is 3
            // but presentation is 4, so the stimulus and answers are left alone.
            int current = ++presentation;
            PolyRulesTaskViewItemConfig item = _config.ItemConfig;
            _elements.container.gameObject.SetActive(true);
            _elements.ruleText.text = item.RuleSet.DisplayText;
            Build(_elements.stimulus, item.Stimulus);
            _elements.stimulusText.text = item.Stimulus.ToString();
            _elements.stimulus.gameObject.SetActive(true);
            _elements.stimulusText.gameObject.SetActive(true);
            Build(_elements.answer1.shape, item.Answer1);
            Build(_elements.answer2.shape, item.Answer2);
            _elements.answer1.button.GetComponentInChildren<Text>().text = item.Answer1.ToString();
            _elements.answer2.button.GetComponentInChildren<Text>().text = item.Answer2.ToString();
            presentationTime = Epoch.Time;
            // Reset so an unanswered trial reports a response time of 0; Answer overwrites it when
            // an answer is given.
            responseTime = 0;

            // The IsGone check keeps this delayed hide from touching elements once the scene has
            // been unloaded.
            RunAfterDelay(_config.TaskConfig.TimingConfig.stimDisplayTime, () =>
            {
                if (current == presentation && !IsGone)
                {
                    _elements.stimulus.gameObject.SetActive(false);
                    _elements.stimulusText.gameObject.SetActive(false);
                }
            });

            // On a swap trial the answers stay closed for SwapDuration seconds, so a press during
            // the swap is ignored. They then trade places and open, so responseStartTime is taken
            // after the swap.
            if (_config.Swap)
            {
                SetAccepting(false);
                RunAfterDelay((float)_config.TaskConfig.SwapDuration, () =>
                {
                    if (current == presentation && !IsGone)
                    {
                        SwapAnswers();
                        SetAccepting(true);
                    }
                });
            }
            else
            {
                SetAccepting(true);
            }
            return false;
        }

        protected override bool DoDismiss()
        {
            // Bumping the counter invalidates the stimulus hide and swap callbacks still pending
            // for this trial, so they cannot fire after dismissal.
            presentation++;
            SetAccepting(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Removing first keeps a repeated AddListeners call from registering the same handler
            // twice.
            RemoveListeners();
            _elements.answer1.button.onClick.AddListener(ClickedAnswer1);
            _elements.answer2.button.onClick.AddListener(ClickedAnswer2);
            _elements.answer1.PointerDown += PressedAnswer1;
            _elements.answer2.PointerDown += PressedAnswer2;
        }

        protected override void RemoveListeners()
        {
            _elements.answer1.button.onClick.RemoveListener(ClickedAnswer1);
            _elements.answer2.button.onClick.RemoveListener(ClickedAnswer2);
            _elements.answer1.PointerDown -= PressedAnswer1;
            _elements.answer2.PointerDown -= PressedAnswer2;
        }

        /// <summary>
        /// The three times come from DoPresent (presentation), SetAccepting (response start) and
        /// Answer (response, 0 if none).
        /// </summary>
        public override ITaskResponseOutput ConstructResponseOutput()
        {
            return new PolyRulesTaskResponseOutput
            {
                SelectedInt = _selectedButtonNum,
                PresentationTime = presentationTime,
                ResponseStartTime = responseStartTime,
                ResponseTime = responseTime
            };
        }

        /// <summary>
        /// True once the screen is gone (a quit unloaded the scene): the run stops there.
        /// </summary>
        public bool IsGone => _elements == null;

        /// <summary>
        /// Shows the result on the feedback overlay and goes on once its time is over.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // Once the screen is gone, done is not invoked here.
            if (IsGone)
            {
                return;
            }
            var feedback = (PolyRulesTaskFeedbackProperties)properties;
            // Answers are closed while feedback shows so no late press is taken.
            SetAccepting(false);
            _elements.feedbackAnimator.ShowFeedback(feedback.IsCorrect, feedback.TimedOut, feedback.TimingConfig.feedbackTime);
            RunAfterDelay(feedback.TimingConfig.feedbackTime, () => done?.Invoke(this));
        }

        /// <summary>
        /// Click and pointer-down handlers are both wired; Answer keeps only the kind matching
        /// InputMethod. The index follows the answer object, not its place, so Answer1 reports 0
        /// even after a swap.
        /// </summary>
        private void ClickedAnswer1() => Answer(0, PolyRulesInputMethod.Click);

        private void ClickedAnswer2() => Answer(1, PolyRulesInputMethod.Click);

        private void PressedAnswer1() => Answer(0, PolyRulesInputMethod.PointerDown);

        private void PressedAnswer2() => Answer(1, PolyRulesInputMethod.PointerDown);

        private void Answer(int index, PolyRulesInputMethod method)
        {
            if (!accepting || method != _config.TaskConfig.InputMethod)
            {
                return;
            }
            // Closing before TappedButton means a second press on either answer in the same trial
            // is dropped.
            SetAccepting(false);
            responseTime = Epoch.Time;
            TappedButton(index);
        }

        private void SetAccepting(bool value)
        {
            accepting = value;
            _elements.answer1.button.interactable = value;
            _elements.answer2.button.interactable = value;
            if (value)
            {
                // The response start is stamped each time answers open, so a swap trial's start
                // falls after the swap delay.
                responseStartTime = Epoch.Time;
            }
        }

        /// <summary>
        /// The two answers trade their places (positions and order on screen).
        /// </summary>
        private void SwapAnswers()
        {
            // Swapping sibling indices via a saved value: with a at 2 and b at 3, a moves to 3 (b
            // shifts to 2), then b is set to 2, leaving them exchanged.
            Transform a = _elements.answer1.transform, b = _elements.answer2.transform;
            (a.localPosition, b.localPosition) = (b.localPosition, a.localPosition);
            int index = a.GetSiblingIndex();
            a.SetSiblingIndex(b.GetSiblingIndex());
            b.SetSiblingIndex(index);
        }

        private static void Build(Shape shape, ShapeBuildInstructions instructions)
        {
            // Clearing the old children first keeps a rebuild from stacking on the previous
            // trial's shape.
            shape.DestroyChildren();
            shape.BuildShape(instructions);
        }
    }
}
