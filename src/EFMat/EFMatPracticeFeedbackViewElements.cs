using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// Practice feedback: its container and the correct and incorrect signs.
    /// </summary>
    public class EFMatPracticeFeedbackViewElements : MonoBehaviour
    {
        public Transform container;
        public Transform correct;
        public Transform incorrect;
    }
}
