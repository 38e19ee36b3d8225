/*
 * Shows the digits typed so far in a text label and edits them one character at a time. AddDigit
 * appends a digit's decimal text. RemoveLastDigit drops the final character and does nothing when
 * the label is empty. LabelLength reads the current text length.
 */
using System.Collections.Generic;

using TaskPattern;
using CoreSequence;
using BGC.Utility;


namespace EFMatFluency
{  
    public class EFMatFluencyResponseInputView : GeneralTaskView
    {
        private EFMatFluencyResponseInputViewElements _elements { get { return Elements as EFMatFluencyResponseInputViewElements; } }
        private EFMatFluencyResponseInputViewConfig _config { get { return Config as EFMatFluencyResponseInputViewConfig; } }

        public string LabelText 
        {
            get { return _elements.label.text; }
            set { _elements.label.text = value; }
        }

        public int LabelLength { get { return LabelText.Length; } }

        public void AddDigit(int digit)
        {
            LabelText += digit.ToString();
        }

        public void RemoveLastDigit()
        {
            if (LabelLength < 1) return;

            LabelText = LabelText.Remove(LabelText.Length - 1, 1);
        }
    }
}
