using TaskPattern;
using TMPro;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// The response area: the rule, the collectible with its go button, the navigation cue with
    /// its four move buttons, the lane, and the trial feedback.
    /// </summary>
    public class GoNoGoTaskResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text ruleText;
        public TMP_Text collectibleText;
        public GoNoGoTaskResponseViewButton goButton;
        public TMP_Text navCueText;
        public GoNoGoTaskResponseViewButton upButton;
        public GoNoGoTaskResponseViewButton downButton;
        public GoNoGoTaskResponseViewButton leftButton;
        public GoNoGoTaskResponseViewButton rightButton;
        public TMP_Text laneText;
        public TMP_Text feedbackText;
    }
}
