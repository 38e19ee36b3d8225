using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// The quit corner of a task screen: a quit button, and a confirmation with its two buttons.
    /// </summary>
    public class QuitPanelViewElements : MonoBehaviour
    {
        public Button quitButton;
        public GameObject confirmPanel;
        public Button confirmButton;
        public Button cancelButton;
    }
}
