using EFMat;
using TaskPattern;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// The task screen: its stimulus and answer views' elements and the remedial round's ready
    /// splash.
    /// </summary>
    public class CoreSpanTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public CoreSpanStimulusViewElements stimulusViewElements;
        public CoreSpanResponseViewElements responseViewElements;
        public EFMatRemedialSplashViewElements remedialSplashViewElements;
    }
}
