/*
 * Shows the mock trial, which is optional, and the info view together, then plays the keyframe
 * script. Sequence events are sent to this view, which puts any bubble message into the shared
 * label and hands each event straight back. The view finishes through ViewDone, after either the
 * script ends or the continue button is tapped. Done is cleared there, so it runs at most once,
 * whichever path finishes first.
 */
using System;
using KAUI;
using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The view of a mock-trial tutorial: presents the mock trial and the info view, then plays its
    /// keyframe script (StartSequences), taking the script's events (SequenceEvent): an event named
    /// by a bubble message shows that message. Once the script has played the view is done
    /// (DoPlaySequencesDone), or, when it waits for the user, once the mock trial's continue button
    /// is tapped (OnMockTrialDone).
    /// </summary>
    public class MockTrialActivityView : GeneralTaskView, ITKeyframeSequenceEventDelegate
    {
        /// <summary>
        /// The event that is showing and its callback are kept, so SequenceEventDone can
        /// acknowledge the event separately from SequenceEvent.
        /// </summary>
        protected TKeyframeSequenceEventNode _eventNode;
        protected Action<TKeyframeSequenceEventNode> _eventHandled;

        private MockTrialActivityViewElements _elements => Elements as MockTrialActivityViewElements;
        private MockTrialActivityViewConfig _config => Config as MockTrialActivityViewConfig;

        public EFMatMockTrialView MockTrialView { get; private set; }
        protected MockTrialInfoView InfoView { get; private set; }
        public Action Done { get; set; }

        public MockTrialActivityView SetMockTrialView(EFMatMockTrialView mockTrialView)
        {
            MockTrialView = mockTrialView;
            return this;
        }

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            if (MockTrialView != null)
            {
                // The callback is wired before Present, so that the continue button can end the
                // view through OnMockTrialDone.
                MockTrialView.ContinueTapped = OnMockTrialDone;
                MockTrialView.Present(null);
            }

            InfoView = new MockTrialInfoView();
            InfoView.SetElements(_elements.infoViewElements);
            InfoView.SetConfig(_config?.infoViewConfig);
            // The done action is set before Present. By default it only dismisses the info view,
            // and the script has already been started on its own.
            SetInfoDoneAction();
            InfoView.Present(null);
            StartSequences();
            return false;
        }

        protected override bool DoDismiss()
        {
            MockTrialView?.Dismiss(null);
            InfoView?.Dismiss(null);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected virtual void StartSequences()
        {
            PlaySequences();
        }

        protected virtual void SetInfoDoneAction()
        {
            InfoView?.SetDoneAction(PlayInfoOutSequence);
        }

        protected void PlayInfoOutSequence()
        {
            InfoView?.Dismiss(null);
        }

        protected void PlaySequences()
        {
            TKeyframeSequence sequence = _elements.sequence;
            // Without a script, the done step runs at once, so auto-continue still applies.
            if (sequence == null)
            {
                DoPlaySequencesDone();
                return;
            }
            // The delegate is set before Play, so that every event of this run comes to
            // SequenceEvent.
            WillRunSequence(sequence);
            sequence.Play(null, DoPlaySequencesDone);
        }

        protected virtual void DoPlaySequencesDone()
        {
            // A null config ends the view. With autoContinue true and wait false it also ends
            // here. Any other combination waits for OnMockTrialDone.
            if (_config == null || (_config.autoContinueAfterSequences && !_config.waitForUserToContinue))
            {
                ViewDone();
            }
        }

        protected virtual void OnMockTrialDone()
        {
            ViewDone();
        }

        protected void ViewDone()
        {
            // Done is cleared before it is invoked, so a second call does nothing. For example, a
            // continue tap after the script ends cannot run it twice.
            Action done = Done;
            Done = null;
            done?.Invoke();
        }

        public virtual void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }

        public virtual void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            _eventNode = node;
            _eventHandled = eventHandled;
            // The bool result is ignored: the event is handed back whether or not a bubble showed.
            ShowNFOBubble(node.eventName);
            SequenceEventDone();
        }

        protected virtual void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }

        /// <summary>
        /// Shows the bubble message of an event that names one; false for other events.
        /// </summary>
        protected bool ShowNFOBubble(string key)
        {
            string message = BubbleMessageWithKey(key);
            // When the lookup returns the key unchanged, the key is treated as having no message.
            // The base lookup does this for every key, so the base view shows no bubble.
            if (message == key)
            {
                return false;
            }
            _elements.bubbleLabel.text = message;
            Debug.Log($"[MockTrialActivityView] {message}");
            return true;
        }

        protected virtual string BubbleMessageWithKey(string key)
        {
            return key;
        }
    }
}
