/*
 * Tutorial view that shows its container when presented and registers itself as the event delegate
 * of each keyframe sequence about to run.
 */
using TaskPattern;
using CoreSequence;

using System;
using UnityEngine;
using KAUI;


namespace EFMatFluency
{
    public class EFMatFluencyTutorialView : EFMat.EFMatTutorialView, ITKeyframeSequenceEventDelegate
    {
        private EFMatFluencyTutorialViewElements _elements { get { return Elements as EFMatFluencyTutorialViewElements; } }

        private TKeyframeSequenceEventNode _eventNode;
        private Action<TKeyframeSequenceEventNode> _eventHandled;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            return false;
        }

        public override void WillRunSequence(TKeyframeSequence sequence)
        {
            sequence.sequenceEventDelegate = this;
        }

        public void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            _eventNode = node;
            _eventHandled = eventHandled;
            // Each sequence event is acknowledged at once by invoking the handler with the same
            // node, so the sequence never waits on this view.
            SequenceEventDone();
        }

        private void SequenceEventDone()
        {
            _eventHandled?.Invoke(_eventNode);
        }
    }
}
