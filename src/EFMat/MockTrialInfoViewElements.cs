using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// A mock-trial tutorial's info view: its message and the button that closes it.
    /// </summary>
    public class MockTrialInfoViewElements : MonoBehaviour, TaskPattern.ITaskViewElements
    {
        public TMP_Text label;
        public Button doneButton;
    }
}
