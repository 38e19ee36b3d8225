using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// The splash a remedial round shows before its first trial: its container and the Ready
    /// button that starts the round.
    /// </summary>
    public class EFMatRemedialSplashViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button readyButton;
    }
}
