using System;
using EFMat;
using KAUI;

namespace EFMatCorsi
{
    /// <summary>
    /// Plays the Corsi tutorial script on the board: "cueN" lights block N, "hideCue" puts the
    /// lights out, "tapN" shows block N pressed (lit for 0.25 s); other events pass.
    /// </summary>
    public class EFMatCorsiMockTrialTutorialActivityView : MockTrialActivityView
    {
        public EFMatCorsiTaskViewElements board;

        public override void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
        {
            _eventNode = node;
            _eventHandled = eventHandled;
            ParseSequentialId(node.eventName, out string name, out int block);
            bool onBoard = block >= 0 && block < board.lights.Count;
            if (name == "hideCue" || (name == "cue" && onBoard))
            {
                board.lights.ForEach(light => light.SetActive(false));
                if (name == "cue")
                {
                    board.lights[block].SetActive(true);
                }
            }
            else if (name == "tap" && onBoard)
            {
                board.lights[block].SetActive(true);
                RunAfterDelay(0.25f, () =>
                {
                    board.lights[block].SetActive(false);
                    SequenceEventDone();
                });
                return;
            }
            SequenceEventDone();
        }
    }
}
