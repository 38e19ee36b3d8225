/*
 * Shows two numbers and a progress slider from ProgressPresentationProperties when it transitions
 * in. A num2 of 0 blanks both numbers, while the slider is still set.
 */
using ActivityUx;
using JetBrains.Annotations;

namespace DorbeDex.Feedback
{
    public class FeedbackProgressView : FeedbackStatView
    {
        // Read only elements and properties from game object
        FeedbackProgressViewElements _elements => Elements<FeedbackProgressViewElements>();
        ProgressPresentationProperties _properties => PresentationProperties<ProgressPresentationProperties>();
        
        public void SetNum1(string num1) => _elements.num1.text = num1;
        public void SetNum2(string num2) => _elements.num2.text = num2;
        /// <summary>
        /// Unity's SetValueWithoutNotify updates the slider without raising its onValueChanged
        /// event.
        /// </summary>
        public void SetProgress(float value) => _elements.progress.SetValueWithoutNotify(value);

        
        protected override void DoTransIn([CanBeNull] ITransitionProperties properties)
        {
            // No more levels
            if (_properties.num2 == 0)
            {
                SetNum1("");
                SetNum2("");
            }
            else
            {
                // Numbers are shown as plain integer strings.
                SetNum1(_properties.num1.ToString());
                SetNum2(_properties.num2.ToString());
            }

            SetProgress(_properties.progress);
            
            TransInDone();
        }
    }
}
