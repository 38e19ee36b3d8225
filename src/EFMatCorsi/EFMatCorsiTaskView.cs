using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi board around the trials: shown while a phase runs, hidden at its end.
    /// </summary>
    public class EFMatCorsiTaskView : GeneralTaskView
    {
        protected override bool DoPresent()
        {
            (Elements as EFMatCorsiTaskViewElements)?.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            (Elements as EFMatCorsiTaskViewElements)?.gameObject.SetActive(false);
            return false;
        }
    }
}
