using NewMuri.Core;
using TMPro;
using UnityEngine;

namespace NewMuriMulti
{
    /// <summary>
    /// The task screen's root container and the text the trial feedback is shown on.
    /// </summary>
    public class MuriMultiTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
        public TMP_Text feedbackText;
    }
}
