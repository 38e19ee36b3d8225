using System;
using KAUI;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// The view of a scripted tutorial; told before its keyframe script plays, so it can take the
    /// script's events. Play plays the script of its elements on its own, then calls PlayDone.
    /// </summary>
    public class EFMatTutorialView : GeneralTaskView
    {
        public Action PlayDone { get; set; }

        public virtual void WillRunSequence(TKeyframeSequence sequence)
        {
        }

        public void Play()
        {
            TKeyframeSequence sequence = (Elements as EFMatTutorialViewElements)?.tutorialSequence;
            if (sequence == null)
            {
                PlayDone?.Invoke();
                return;
            }
            WillRunSequence(sequence);
            sequence.Play(null, () => PlayDone?.Invoke());
        }
    }
}
