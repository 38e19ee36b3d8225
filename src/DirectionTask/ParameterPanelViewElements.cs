using TMPro;
using UnityEngine;

namespace DirectionTask
{
    /// <summary>
    /// A panel with one text, for the testing display of the controlled parameters.
    /// </summary>
    public class ParameterPanelViewElements : MonoBehaviour
    {
        public TMP_Text ParameterText;
    }
}
