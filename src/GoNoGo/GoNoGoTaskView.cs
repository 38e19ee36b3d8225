/*
 * Switches the task screen's container on when presented and off when dismissed. Both steps return
 * false.
 */
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// The task screen, shown for the whole round.
    /// </summary>
    public class GoNoGoTaskView : GeneralTaskView
    {
        /// <summary>
        /// Null when the elements are not GoNoGoTaskViewElements, and then presenting throws.
        /// </summary>
        public GoNoGoTaskViewElements GetElements => Elements as GoNoGoTaskViewElements;

        protected override bool DoPresent()
        {
            GetElements.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            GetElements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
