using KAUI;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// The task view of a scripted tutorial; told before its keyframe script plays, so it can take
    /// the script's events.
    /// </summary>
    public class EFMatTutorialView : GeneralTaskView
    {
        public virtual void WillRunSequence(TKeyframeSequence sequence)
        {
        }
    }
}
