using NewMuri.Core;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Shows the task screen (the task view elements) while a phase runs and hides it when the phase
    /// ends.
    /// </summary>
    public class DmccStroopTaskView : GeneralTaskView
    {
        private CoreTaskViewElements _elements => Elements as CoreTaskViewElements;

        protected override bool DoPresent()
        {
            _elements.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.gameObject.SetActive(false);
            return false;
        }
    }
}
