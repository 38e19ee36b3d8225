/*
 * Presents the session feedback screen: up to two assessment rows, a session progress bar and two
 * featured stat boxes, with four buttons forwarded to the owning activity's
 * ISessionFeedbackViewDelegate. Setup builds the row list first, because SetupSubviews and both
 * transition methods walk it. It then disables OK for two seconds and fills the subviews. With
 * fewer than two rows, the second assessment view is hidden and the layout is shortened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback {

    public class SessionFeedbackView : ActivityPresentation {

        /// <summary>
        /// Pairs an assessment view with the model it shows.
        /// </summary>
        private class AssessmentRow {
            public AssessmentFeedbackView view;
            public AssessmentFeedbackModel model;
        }
        
        private List<AssessmentRow> _assessmentRows;

        private SessionFeedbackModel _properties { get { return PresentationProperties<SessionFeedbackModel>(); } }
        private SessionFeedbackViewElements _elements { get { return Elements<SessionFeedbackViewElements>(); } }

        private void SetupSubviews() {
            foreach (var row in _assessmentRows) {
                row.view.Setup(row.model);
            }
            // The cast avoids integer division: session 3 of 5 gives num1 3, num2 5 and progress
            // 0.6 rather than 0. A maxSessionNumber of zero gives an infinite or NaN fraction
            // instead of an exception.
            _elements.progressView.Setup(new ProgressPresentationProperties() {
                num1 = _properties.currentSessionNumber,
                num2 = _properties.maxSessionNumber,
                progress = (float)_properties.currentSessionNumber / _properties.maxSessionNumber
            });
            
            _elements.featuredStatView1.Setup(new FeaturedStatProperties() {
                prevValue = _properties.featuredValuePrev1,
                currValue = _properties.featuredValueCurr1,
                title = _properties.featuredTitle1,
                changed = _properties.feature1Changed,
                type = _properties.box1FeatureType
            });
            _elements.featuredStatView2.Setup(new FeaturedStatProperties() {
                prevValue = _properties.featuredValuePrev2,
                currValue = _properties.featuredValueCurr2,
                title = _properties.featuredTitle2,
                changed = _properties.feature2Changed,
                type = _properties.box2FeatureType
            });
            // Only the second view is toggled; assessmentView1 keeps its state even with no rows.
            _elements.assessmentView2.gameObject.SetActive(_assessmentRows.Count > 1);
            
            ResizeToFit();
        }

        /// <summary>
        /// Only the one-row or empty case changes anything: the container takes heightForOne and
        /// the bottom row moves by bottomRowTranslationForOne. The offset is added to the current
        /// local position rather than set.
        /// </summary>
        private void ResizeToFit() {
            if (_assessmentRows.Count < 2) {
                _elements.container.sizeDelta = new Vector2(
                    _elements.container.sizeDelta.x, _elements.heightForOne);
                // move the 2 boxes row upwards
                _elements.bottomItems.transform.localPosition += new Vector3(
                    0f, _elements.bottomRowTranslationForOne, 0f);
            }
        }

        /// <summary>
        /// training2 claims assessmentView1 when present, and training1 takes whichever view is
        /// left. With both set, view1 shows training2 and view2 shows training1; with only
        /// training1, it lands in view1.
        /// </summary>
        private void GetAssessmentRows() {
            _assessmentRows = new List<AssessmentRow>();
            
            var view = _elements.assessmentView1;
            
            if (_properties.training2 != null) {
                _assessmentRows.Add(new AssessmentRow() {view = view, model = _properties.training2});
                view = _elements.assessmentView2;
            }
            
            if (_properties.training1 != null) {
                _assessmentRows.Add(new AssessmentRow() {view = view, model = _properties.training1});
            }
        }

        private void TransInSubviews(ITransitionProperties properties) {
            // Only the rows built in Setup transition, so a hidden second view is skipped.
            foreach (var row in _assessmentRows) {
                row.view.TransIn(properties);
            }
            _elements.progressView.TransIn(properties);
            _elements.featuredStatView1.TransIn(properties);
            _elements.featuredStatView2.TransIn(properties);
        }
        
        private void TransOutSubviews(ITransitionProperties properties) {
            foreach (var row in _assessmentRows) {
                row.view.TransOut(properties);
            }
            _elements.progressView.TransOut(properties);
            _elements.featuredStatView1.TransOut(properties);
            _elements.featuredStatView2.TransOut(properties);
        }
        
        private void TappedRetry()
        {
            // A tap is ignored when no delegate is attached.
            ActivityDelegate<ISessionFeedbackViewDelegate>()?.TappedRetry();
        }
        
        private void TappedMenu()
        {
            ActivityDelegate<ISessionFeedbackViewDelegate>()?.TappedMenu();
        }
        
        private void TappedNext()
        {
            ActivityDelegate<ISessionFeedbackViewDelegate>()?.TappedNext();
        }
        
        private void TappedOK()
        {
            ActivityDelegate<ISessionFeedbackViewDelegate>()?.TappedOK();
        }

        public override void Setup(IActivityPresentationProperties presentationProperties)
        {
            base.Setup(presentationProperties);
            GetAssessmentRows();
            // WaitForSeconds uses scaled time, so the two-second delay stretches with
            // Time.timeScale. The coroutine also stops if this object is deactivated, which leaves
            // OK disabled.
            _elements.btnOK.interactable = false;
            StartCoroutine(WaitAndActivateOKButton());
            SetupSubviews();
        }

        private IEnumerator WaitAndActivateOKButton()
        {
            yield return new WaitForSeconds(2);
            _elements.btnOK.interactable = true;
        }
        
        protected override void DoTransIn(ITransitionProperties properties) {
            TransInSubviews(properties);
            // TransInDone follows straight after the subviews are asked to transition in.
            TransInDone();
        }

        protected override void DoTransOut([CanBeNull] ITransitionProperties properties) {
            TransOutSubviews(properties);
            TransOutDone();
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking handlers; listeners set in the
            // Inspector are untouched.
            RemoveListeners();
            _elements.btnRetry.onClick.AddListener(TappedRetry);
            _elements.btnMenu.onClick.AddListener(TappedMenu);
            _elements.btnNext.onClick.AddListener(TappedNext);
            _elements.btnOK.onClick.AddListener(TappedOK);
        }

        protected override void RemoveListeners()
        {
            _elements.btnRetry.onClick.RemoveAllListeners();
            _elements.btnMenu.onClick.RemoveAllListeners();
            _elements.btnNext.onClick.RemoveAllListeners();
            _elements.btnOK.onClick.RemoveAllListeners();
        }
    }
}
