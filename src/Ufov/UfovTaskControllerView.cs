namespace Ufov
{
    /// <summary>
    /// Ufov task controller's view.
    /// </summary>
    public class UfovTaskControllerView : TaskPattern.GeneralTaskView
    {
        /// <summary>
        /// Null when Elements is not a UfovTaskControllerViewElements.
        /// </summary>
        private UfovTaskControllerViewElements _elements
        {
            get { return Elements as UfovTaskControllerViewElements; }
        }
    }
}
