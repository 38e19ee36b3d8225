/*
 * Tutorial response view that logs presentation and taps. A tap stores the button index as the
 * selected number and then calls ResponseDone right away.
 */
using UnityEngine;


namespace EFMatFluency
{
    public class EFMatFluencyTutorialResponseView : TaskPattern.GeneralTaskResponseView
    {
        protected override bool DoPresent()
        {
            bool result = base.DoPresent();

            Debug.Log("[EFMatFluencyTutorialResponseView] DoPresent\n");

            return result;
        }

        override protected void TappedButton(int index) 
        {
            Debug.Log(string.Format("[EFMatFluencyTutorialResponseView] TappedButton - index: {0}, ViewEventHandler: {1}\n", index, ViewEventHandler));

            _selectedButtonNum = index;

            ResponseDone();
        }
    }
}
