/*
 * Scene references for the two number labels and the progress slider.
 */
using ActivityUx;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    public class FeedbackProgressViewElements : ActivityPresentationElements
    {
        public TMP_Text num1;
        public TMP_Text num2;

        public Slider progress;
    }
}
