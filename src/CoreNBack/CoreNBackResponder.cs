using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// Waits for the collect or pass tap, for no longer than the trial timeout.
    /// </summary>
    public class CoreNBackResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout() => true;
    }
}
