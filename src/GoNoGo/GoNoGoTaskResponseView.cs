/*
 * Runs a round as one coroutine that spans many trial runs. Each frame it reads keys, advances the
 * collectible, advances navigation and then hands any finished responses to a listening responder.
 * DoPresent queues work for each run, and Loop does the rest on the shared fields. Button and key
 * handlers only turn state into pending responses, and the loop alone delivers them, so a response
 * made while no handler listens is kept until one does. DoDismiss stops the loop, so the next
 * DoPresent resets the round and restarts its clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// The plain GoNoGo screen. It keeps one clock for the whole round (seconds since it was
    /// first presented, the time base of the dataset), shows each trial's collectible at its appear
    /// time and each shared navigation stimulus at its own, and turns taps into responses: a
    /// collectible tapped (go button or Space) within its response window, or left until the window
    /// ends (response time -1); a navigation stimulus answered with its number of moves (move
    /// buttons or arrow keys) or left until its response window ends. Responses wait until the
    /// responder listens, and each ends the trial run that is listening. The simple reaction-time
    /// variant shows no navigation.
    /// </summary>
    public class GoNoGoTaskResponseView : GeneralTaskResponseView, IGoNoGoResponseSource, ITaskTrialFeedback
    {
        private GoNoGoTaskResponseViewElements _elements => Elements as GoNoGoTaskResponseViewElements;
        private GoNoGoTaskResponseViewConfig _config => Config as GoNoGoTaskResponseViewConfig;

        /// <summary>
        /// Non-null while a round is running. DoPresent treats null as the round's first
        /// presentation.
        /// </summary>
        private Coroutine loop;
        /// <summary>
        /// Seconds since the loop started, summed from frame deltas after each yield, so the first
        /// frame sees 0.
        /// </summary>
        private float clock;
        /// <summary>
        /// The highest trial number whose collectible has been queued. Example: trial 3 is answered
        /// only by navigation, so the next config still has TrialNumber 3, 3 &lt; 3 fails, and the
        /// collectible already on screen keeps running. After a collectible response the number
        /// becomes 4 and a new collectible is queued.
        /// </summary>
        private int collectibleTrialsHandled;

        private GoNoGoCollectibleStimulus collectible;
        private bool collectibleShown;
        /// <summary>
        /// The Epoch.Time of the frame the collectible showed, not its scheduled time. It is stored
        /// in the collectible response.
        /// </summary>
        private double collectibleAppearEpoch;

        /// <summary>
        /// Index into the trial's shared navigation stimuli. It advances only when a stimulus ends,
        /// so stimuli run one at a time in list order.
        /// </summary>
        private int nextNavIndex;
        private GoNoGoNavigationStimulus activeNav;
        /// <summary>
        /// Built when the stimulus appears with ResponseTimeEpoch -1, then filled by moves.
        /// </summary>
        private GoNoGoNavResponse activeNavResponse;

        /// <summary>
        /// Finished responses that have not been handed over yet. Both can be handed over in the
        /// same run.
        /// </summary>
        private GoNoGoCollectibleResponse pendingCollectible;
        private GoNoGoNavResponse pendingNav;
        /// <summary>
        /// What the responder reads. DoPresent clears them, so a run answered only by navigation
        /// reports a null collectible.
        /// </summary>
        private GoNoGoCollectibleResponse collectibleResponse;
        private GoNoGoNavResponse navResponse;

        public GoNoGoCollectibleResponse GetCollectibleResponse() => collectibleResponse;

        public GoNoGoNavResponse GetNavResponse() => navResponse;

        /// <summary>
        /// Starts the round's clock on the round's first presentation (each round, remedial ones
        /// included, starts from 0); a new collectible trial number queues that trial's collectible.
        /// </summary>
        protected override bool DoPresent()
        {
            _elements.gameObject.SetActive(true);
            _elements.container.gameObject.SetActive(true);
            _elements.ruleText.text = "Collect: " + _config.ItemConfig.GetRuleText();
            ShowNavButtons(!_config.TaskConfig.HideNavButtons && !IsSimpleRT);
            collectibleResponse = null;
            navResponse = null;

            // The first presentation after a dismiss, or the very first one, resets the round
            // before the loop starts.
            if (loop == null)
            {
                ResetRound();
                loop = TaskPatternCoroutineHost.Run(Loop());
            }

            if (collectibleTrialsHandled < _config.TrialNumber)
            {
                collectibleTrialsHandled = _config.TrialNumber;
                collectible = _config.ItemConfig.Trial.CollectibleStimulus;
                collectibleShown = false;
            }
            return false;
        }

        protected override bool DoDismiss()
        {
            // Clearing loop makes the next DoPresent call ResetRound and start the clock from 0.
            TaskPatternCoroutineHost.Stop(loop);
            loop = null;
            collectibleTrialsHandled = 0;
            _elements.container.gameObject.SetActive(false);
            _elements.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Removing first keeps repeated AddListeners calls from stacking handlers on the
            // buttons.
            RemoveListeners();
            _elements.goButton.AddListeners(Go);
            _elements.upButton.AddListeners(() => Move(GoNoGoDirection.Up));
            _elements.downButton.AddListeners(() => Move(GoNoGoDirection.Down));
            _elements.leftButton.AddListeners(() => Move(GoNoGoDirection.Left));
            _elements.rightButton.AddListeners(() => Move(GoNoGoDirection.Right));
        }

        protected override void RemoveListeners()
        {
            foreach (GoNoGoTaskResponseViewButton button in Buttons())
            {
                button.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Shows "Correct" or "Incorrect" for a collectible result without holding up the round.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // Navigation-only results show nothing. done is invoked at once in both cases, so the
            // round does not wait for the feedback.
            if (properties is GoNoGoTaskFeedbackProperties feedback && feedback.HasCollectibleResult)
            {
                _elements.feedbackText.text = feedback.CollectibleCorrect ? "Correct" : "Incorrect";
                _elements.feedbackText.gameObject.SetActive(true);
                RunAfterDelay((float)_config.TaskConfig.FeedbackDuration, () =>
                {
                    // The delayed step can run after the scene is gone, so it checks the elements
                    // first.
                    if (_elements != null)
                    {
                        _elements.feedbackText.gameObject.SetActive(false);
                    }
                });
            }
            done?.Invoke(this);
        }

        /// <summary>
        /// Called only when the loop starts. It clears the clock, the queued collectible, the
        /// navigation progress and the undelivered responses, and hides the round's texts and the
        /// go button.
        /// </summary>
        private void ResetRound()
        {
            clock = 0;
            collectibleTrialsHandled = 0;
            collectible = null;
            nextNavIndex = 0;
            activeNav = null;
            pendingCollectible = null;
            pendingNav = null;
            _elements.collectibleText.gameObject.SetActive(false);
            _elements.goButton.gameObject.SetActive(false);
            _elements.navCueText.gameObject.SetActive(false);
            _elements.feedbackText.gameObject.SetActive(false);
        }

        private IEnumerator Loop()
        {
            // The loop ends with the screen: once a quit has unloaded the scene, the round stops.
            while (_elements != null)
            {
                ReadKeys();
                UpdateCollectible();
                UpdateNavigation();
                // Handing over only while a responder listens keeps responses from being lost
                // between runs. Both pending responses go out together and are cleared, and
                // ResponseDone ends that run.
                if (ViewEventHandler != null && (pendingCollectible != null || pendingNav != null))
                {
                    collectibleResponse = pendingCollectible;
                    navResponse = pendingNav;
                    pendingCollectible = null;
                    pendingNav = null;
                    ResponseDone();
                }
                yield return null;
                // The clock moves after the yield, so each frame's checks use the time up to the
                // previous frame.
                clock += Time.deltaTime;
            }
        }

        private void ReadKeys()
        {
            // Keys mirror the buttons, and several keys pressed in one frame each take effect.
            if (Input.GetKeyDown(KeyCode.Space)) Go();
            if (Input.GetKeyDown(KeyCode.UpArrow)) Move(GoNoGoDirection.Up);
            if (Input.GetKeyDown(KeyCode.DownArrow)) Move(GoNoGoDirection.Down);
            if (Input.GetKeyDown(KeyCode.LeftArrow)) Move(GoNoGoDirection.Left);
            if (Input.GetKeyDown(KeyCode.RightArrow)) Move(GoNoGoDirection.Right);
        }

        private void UpdateCollectible()
        {
            if (collectible == null)
            {
                return;
            }
            // Appearance waits for the first frame at or after AppearTime, so it can be up to a
            // frame late.
            if (!collectibleShown && clock >= collectible.AppearTime)
            {
                collectibleShown = true;
                collectibleAppearEpoch = Epoch.Time;
                _elements.collectibleText.text = collectible.ShapeBuildInstructions.ToString();
                _elements.collectibleText.gameObject.SetActive(true);
                _elements.goButton.gameObject.SetActive(true);
            }
            if (!collectibleShown)
            {
                return;
            }
            // Example: AppearTime 2.0, VisibleDuration 0.5, ResponseDuration 1.5. The text hides
            // at 2.5, while the go button stays and a tap still counts until 3.5. At 3.5 the
            // collectible ends with -1.
            if (clock >= collectible.AppearTime + collectible.VisibleDuration)
            {
                _elements.collectibleText.gameObject.SetActive(false);
            }
            if (clock >= collectible.AppearTime + collectible.ResponseDuration)
            {
                // -1 means no tap. GoNoGoTask marks a result timedOut when ResponseTimeEpoch <= 0.
                EndCollectible(-1);
            }
        }

        private void Go()
        {
            // Taps before the collectible appears, or after it ends, are ignored.
            if (collectible != null && collectibleShown)
            {
                EndCollectible(Epoch.Time);
            }
        }

        private void EndCollectible(double responseTimeEpoch)
        {
            pendingCollectible = new GoNoGoCollectibleResponse { AppearTimeEpoch = collectibleAppearEpoch, ResponseTimeEpoch = responseTimeEpoch };
            // With no collectible, UpdateCollectible does nothing until a new trial number queues
            // one.
            collectible = null;
            _elements.collectibleText.gameObject.SetActive(false);
            _elements.goButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// The simple reaction-time variant has no navigation: its cues are not shown.
        /// </summary>
        private bool IsSimpleRT => _config.TaskConfig.TaskParameters is SimpleRTTaskParameters;

        private void UpdateNavigation()
        {
            List<GoNoGoNavigationStimulus> navStimuli = _config.ItemConfig.Trial.SharedNavStimuli;
            // A stimulus starts only when none is active and the previous answer has been
            // delivered. The simple reaction-time variant never starts one.
            if (!IsSimpleRT && activeNav == null && pendingNav == null && navStimuli != null && nextNavIndex < navStimuli.Count
                && clock >= navStimuli[nextNavIndex].AppearTime)
            {
                activeNav = navStimuli[nextNavIndex];
                activeNavResponse = new GoNoGoNavResponse { Index = activeNav.Index, AppearTimeEpoch = Epoch.Time, ResponseTimeEpoch = -1 };
                // A cue with no directions shows "Stay". Any move ends it at once, since one
                // direction already meets the count of zero.
                _elements.navCueText.text = activeNav.Directions.Count == 0 ? "Stay" : string.Join(" ", activeNav.Directions);
                _elements.navCueText.gameObject.SetActive(true);
                _elements.laneText.text = $"Lane {activeNav.StartLane} of {activeNav.NumLanes}";
            }
            // The window is counted from the scheduled AppearTime, not from the frame the cue
            // actually showed.
            if (activeNav != null && clock >= activeNav.AppearTime + activeNav.ResponseDuration)
            {
                EndNavigation();
            }
        }

        private void Move(GoNoGoDirection direction)
        {
            if (activeNav == null)
            {
                return;
            }
            // Only the number of moves is compared here. Example: for a two-direction cue the
            // second tap ends it, and the response time is that tap's. Scoring happens in the
            // evaluator.
            activeNavResponse.Directions.Add(direction);
            activeNavResponse.ResponseTimeEpoch = Epoch.Time;
            if (activeNavResponse.Directions.Count >= activeNav.Directions.Count)
            {
                EndNavigation();
            }
        }

        private void EndNavigation()
        {
            pendingNav = activeNavResponse;
            activeNav = null;
            nextNavIndex++;
            _elements.navCueText.gameObject.SetActive(false);
        }

        private void ShowNavButtons(bool show)
        {
            // Skip(1) leaves out the go button, which comes first in Buttons.
            foreach (GoNoGoTaskResponseViewButton button in Buttons().Skip(1))
            {
                button.gameObject.SetActive(show);
            }
        }

        private IEnumerable<GoNoGoTaskResponseViewButton> Buttons()
        {
            // The go button must stay first, because ShowNavButtons skips the first entry.
            return new[] { _elements.goButton, _elements.upButton, _elements.downButton, _elements.leftButton, _elements.rightButton };
        }
    }
}
