/*
 * Presents the level feedback screen and forwards its button taps to the owning activity's
 * ILevelFeedbackViewDelegate. Setup fills the assessment and progress subviews from the model. A
 * trans-in hands the buttons to a LevelFeedbackButtonsHandler and transitions the subviews in. If
 * no button is pressed within 30 seconds of real time after the view is enabled, Update presses
 * one itself.
 */
using System;
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback {

    public class LevelFeedbackView : ActivityPresentation {

        private LevelFeedbackModel _properties { get { return PresentationProperties<LevelFeedbackModel>(); } }
        private LevelFeedbackViewElements _elements { get { return Elements<LevelFeedbackViewElements>(); } }

        /// <summary>
        /// Resetting here restarts the 30-second countdown each time the view is enabled again.
        /// </summary>
        private void OnEnable() {
            transitionTimer = 0;
            Debug.Log("Level Feedback View enabled");
        }
        
        private void OnDisable() {
            Debug.Log("Level Feedback View disabled");
        }

        const float WAIT_DURATION = 30;
        
        private float transitionTimer = 0;
        /// <summary>
        /// Unscaled time keeps the countdown running even when Time.timeScale is zero. Once the
        /// timer passes the limit it stops growing, so the automatic choice happens once per
        /// enable. Next wins over retry, then menu, judged by each button's own activeSelf flag.
        /// </summary>
        void Update() {
            if (transitionTimer < WAIT_DURATION) {
                transitionTimer += Time.unscaledDeltaTime;
                if (transitionTimer >= WAIT_DURATION) {
                    if (_elements.btnNext.gameObject.activeSelf) {
                        TappedNext();
                    }
                    else if (_elements.btnRetry.gameObject.activeSelf) {
                        TappedRetry();
                    }
                    else {
                        TappedMenu();
                    }
                }
            }
        }
        
        private void SetupSubviews() {
            _elements.assessmentView.Setup(_properties.assessmentFeedbackModel);
            // The fraction and its rounded percentage come from the same Progress value; for
            // example, 0.754 becomes 75.
            _elements.progressView.Setup(new ProgressPresentationProperties() {
                progress = Progress(),
                num1 = Mathf.RoundToInt(Progress() * 100f)
            });
        }

        private float Progress() {
            return _properties.assessmentFeedbackModel.sessionElementElapsedTime /
                _properties.assessmentFeedbackModel.sessionElementDuration;
        }
        
        private int ProgressAsPercentComplete() {
            return Mathf.RoundToInt(_properties.assessmentFeedbackModel.sessionElementElapsedTime /
                    _properties.assessmentFeedbackModel.sessionElementDuration * 100);
        }

        private int ProgressAsTimeRemaining() {
            return Mathf.RoundToInt(
                _properties.assessmentFeedbackModel.sessionElementDuration -
                _properties.assessmentFeedbackModel.sessionElementElapsedTime);
        }

        private void TransInSubviews(ITransitionProperties properties) {
            
            // A new handler is created on every trans-in and given all three buttons before the
            // subviews start transitioning.
            var buttonHandler = new LevelFeedbackButtonsHandler();
            buttonHandler.HandleMenuButton(_elements.btnMenu);
            buttonHandler.HandleRetryButton(_elements.btnRetry);
            buttonHandler.HandleNextButton(_elements.btnNext);
            
            _elements.assessmentView.TransIn(properties);
            _elements.progressView.TransIn(properties);
        }
        
        private void TransOutSubviews(ITransitionProperties properties) {
            _elements.assessmentView.TransOut(properties);
            _elements.progressView.TransOut(properties);
        }
        
        /// <summary>
        /// With no delegate attached the tap is ignored.
        /// </summary>
        private void TappedMenu() {
            ActivityDelegate<ILevelFeedbackViewDelegate>()?.TappedMenu();
        }
        
        private void TappedRetry() {
            ActivityDelegate<ILevelFeedbackViewDelegate>()?.TappedRetry();
        }
        
        private void TappedNext() {
            ActivityDelegate<ILevelFeedbackViewDelegate>()?.TappedNext();
        }
        
        public override void Setup(IActivityPresentationProperties presentationProperties)
        {
            base.Setup(presentationProperties);
            SetupSubviews();
        }

        protected override void DoTransIn(ITransitionProperties properties) {
            TransInSubviews(properties);
            // TransInDone is signalled straight after the subviews are told to transition, without
            // this class waiting for them.
            TransInDone();
        }

        protected override void DoTransOut([CanBeNull] ITransitionProperties properties) {
            TransOutSubviews(properties);
            TransOutDone();
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated AddListeners calls from stacking handlers.
            // RemoveAllListeners drops every runtime listener on these buttons, including ones
            // added by other code, while listeners set in the Inspector stay.
            RemoveListeners();
            _elements.btnMenu.onClick.AddListener(TappedMenu);
            _elements.btnRetry.onClick.AddListener(TappedRetry);
            _elements.btnNext.onClick.AddListener(TappedNext);
        }

        protected override void RemoveListeners()
        {
            _elements.btnMenu.onClick.RemoveAllListeners();
            _elements.btnRetry.onClick.RemoveAllListeners();
            _elements.btnNext.onClick.RemoveAllListeners();
        }
    }
}
