using System;

namespace KAUI
{
    /// <summary>
    /// Told of each event a keyframe sequence reaches; the sequence waits until eventHandled is
    /// called with the node before it goes on.
    /// </summary>
    public interface ITKeyframeSequenceEventDelegate
    {
        void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled);
    }
}
