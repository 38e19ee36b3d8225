using TaskPattern;
using TMPro;
using UnityEngine;

namespace PolyRules
{
    /// <summary>
    /// The task screen: the intro, the rule, the stimulus shape with its description, the two
    /// answers and the feedback overlay.
    /// </summary>
    public class PolyRulesTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public PolyRulesTaskIntroViewElements introViewElements;
        public TMP_Text ruleText;
        public Shape stimulus;
        public TMP_Text stimulusText;
        public PolyRulesTaskResponseItemView answer1;
        public PolyRulesTaskResponseItemView answer2;
        public PolyRulesTaskFeedbackAnimator feedbackAnimator;

        /// <summary>
        /// The intro's texts and start button are part of its container, which stays hidden until
        /// the intro shows.
        /// </summary>
        private void Awake()
        {
            foreach (Component part in new Component[] { introViewElements.text1, introViewElements.text2, introViewElements.startButton })
            {
                part.transform.SetParent(introViewElements.container, false);
            }
        }
    }
}
