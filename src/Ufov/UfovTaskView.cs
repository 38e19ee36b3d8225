using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The UFOV screen around the trials: shown while a round runs, hidden when it ends. The answer
    /// buttons stay hidden until a trial's response view shows them.
    /// </summary>
    public class UfovTaskView : GeneralTaskView
    {
        private UfovTaskViewElements _elements => Elements as UfovTaskViewElements;

        protected override bool DoPresent()
        {
            _elements?.gameObject.SetActive(true);
            _elements?.responseViewElements.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements?.gameObject.SetActive(false);
            return false;
        }
    }
}
