using TaskPattern;
using UnityEngine;

namespace Mot
{
    /// <summary>
    /// A scored MOT trial (also the feedback it gets): the trial, whether the probe was answered as
    /// a target, where the probed dot stopped (degrees from the centre) and the times (Epoch
    /// milliseconds; -1 without an answer).
    /// </summary>
    public class MotTaskTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public MotTrialConfig trial;
        public bool answeredTarget;
        public Vector2 probePosition;
        public double presentationTime;
        public double responseTime;
        public double reactionTime;
    }
}
