using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The marks a practice round shows after each answer: its container and the right and wrong
    /// marks.
    /// </summary>
    public class EFMatPracticeFeedbackViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Transform correct;
        public Transform incorrect;
    }
}
