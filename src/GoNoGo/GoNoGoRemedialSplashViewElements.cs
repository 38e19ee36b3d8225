using UnityEngine;
using UnityEngine.UI;

namespace GoNoGo
{
    /// <summary>
    /// The "ready" screen shown before the first remedial trial.
    /// </summary>
    public class GoNoGoRemedialSplashViewElements : MonoBehaviour
    {
        public Transform container;
        public Button readyButton;

        /// <summary>
        /// Hidden until the remedial round shows it; the ready button is part of the container.
        /// </summary>
        private void Awake()
        {
            readyButton.transform.SetParent(container, false);
            container.gameObject.SetActive(false);
        }
    }
}
