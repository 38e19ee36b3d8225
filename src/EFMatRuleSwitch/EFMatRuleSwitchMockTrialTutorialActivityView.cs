/*
 * Runs the rule-switch tutorial's scripted keyframe sequences against the mock trial view. The
 * sequences do not start by themselves: they wait for the info view's done action, then the info
 * view animates out and the sequences play. Each sequence sends its events back here.
 * SequenceEvent maps event names to view calls such as showing stimuli, highlighting the target or
 * showing a press. Every completion clears the presses before signalling the sequence, and when
 * the sequences finish the view ends. Bubble texts come from a small key table built on first use.
 */
using System.Collections.Generic;
using EFMat;
using UnityEngine;
using KAUI;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialTutorialActivityView : MockTrialActivityView
    {
        private MockTrialActivityViewElements _elements => Elements as MockTrialActivityViewElements;
        private EFMatRuleSwitchMockTrialView _trialView => MockTrialView as EFMatRuleSwitchMockTrialView;

        /// <summary>
        /// Stays null until the first bubble lookup, when CreateMessages builds it once.
        /// </summary>
        private Dictionary<string, string> _messagges;
        
        protected override void StartSequences()
        {
            // Don't play sequences yet, until NFO view plays through
        }

        protected override void SetInfoDoneAction()
        {
            // With no info view, no done action is set, and because StartSequences does nothing,
            // the sequences are not started from here.
            InfoView?.SetDoneAction(TappedInfoDone);
        }

        private void TappedInfoDone()
        {
            PlayInfoOutSequence();
            // The info view's out animation is started before the sequences play.
            PlaySequences();
        }

        protected override void OnMockTrialDone()
        {
            //Empty on purpose so that it stays present when mock trial completes
        }

        protected override void DoPlaySequencesDone()
        {
            ViewDone();
        }
        
        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            // Making this view the delegate is what sends the sequence's event nodes into
            // SequenceEvent.
            sequence.sequenceEventDelegate = this;
        }

        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, System.Action<TKeyframeSequenceEventNode> eventHandled)
        {
            // SequenceEventDone reads these to call back with this node, and the next event
            // overwrites them.
            _eventNode = node;
            _eventHandled = eventHandled;

            // An event that shows an info bubble completes at once, and no other branch runs.
            if (ShowNFOBubble(node.eventName))
            {
                SequenceEventDone();
                return;
            }

            if ("press-left" == node.eventName)
            {
                //Wait 0.25 seconds before finishing the event while the response selection shows
                RunAfterDelay(.25f, SequenceEventDone);
                // The press shows now, and ResetPresses in SequenceEventDone clears it when the
                // 0.25 second delay ends.
                _trialView.ShowPressLeft();
                return;
            }

            if ("press-right" == node.eventName)
            {
                RunAfterDelay(.25f, SequenceEventDone);
                _trialView.ShowPressRight();
                return;
            }

            if ("stims-1" == node.eventName)
            {
                _trialView.ShowStims1();
                SequenceEventDone();
                return;
            }

            if ("stims-2" == node.eventName)
            {
                _trialView.ShowStims2();
                SequenceEventDone();
                return;
            }

            if ("highlight-target" == node.eventName)
            {
                _trialView.HighlightTarget();
                SequenceEventDone();
                return;
            }

            // Unknown event names complete at once, so the sequence does not wait on them.
            SequenceEventDone();
        }

        protected override void SequenceEventDone()
        {
            // Each event completion puts both response buttons back to their base colours before
            // control returns to the sequence.
            _trialView.ResetPresses();
            _eventHandled?.Invoke(_eventNode);
        }

        protected override string BubbleMessageWithKey(string key)
        {
            CreateMessages();
            
            // A key with no entry is shown as the bubble text itself.
            if (!_messagges.ContainsKey(key))
            {
                return key;
            }
            
            return _messagges[key];
        }

        private void CreateMessages()
        {
            if (_messagges != null)
            {
                return;
            }
            
            _messagges = new Dictionary<string, string>
            {
                {"help1", "Pay attention to shape"},
                {"help2", "Pay attention to color"},
                {"no1", "Not a circle"},
                {"no2", "Not red"},
                {"yes1", "This matches!"}
            };
        }
    }
}
