using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// The splash before a remedial round: its container and the Ready button that starts it.
    /// </summary>
    public class EFMatRemedialSplashViewElements : MonoBehaviour
    {
        public Transform container;
        public Button readyButton;
    }
}
