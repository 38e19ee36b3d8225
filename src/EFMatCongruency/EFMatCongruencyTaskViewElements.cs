using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCongruency
{
    /// <summary>
    /// The screen around a congruency task's trials: the remedial splash and the practice
    /// feedback.
    /// </summary>
    public class EFMatCongruencyTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatRemedialSplashViewElements remedialSplashViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
    }
}
