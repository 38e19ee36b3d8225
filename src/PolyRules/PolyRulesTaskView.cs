/*
 * Shows the PolyRulesTaskViewElements container on present and hides it on dismiss. The response
 * view toggles the same container field on each trial.
 */
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// The task screen, shown for the whole run.
    /// </summary>
    public class PolyRulesTaskView : GeneralTaskView
    {
        private PolyRulesTaskViewElements _elements => Elements as PolyRulesTaskViewElements;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
