using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Waits for both answers of a trial, or for the response timeout.
    /// </summary>
    public class UfovResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }
    }
}
