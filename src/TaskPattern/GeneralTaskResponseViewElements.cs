using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TaskPattern
{
    /// <summary>
    /// Scene elements of one answer item: its container, its button and the button's label.
    /// </summary>
    public class GeneralTaskResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button button;
        public TMP_Text buttonLabel;
    }
}
