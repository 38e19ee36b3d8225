using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// Waits for the sentence to be read and its errors entered, for no longer than the stage's time
    /// to respond.
    /// </summary>
    public class NewMNReadResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }
    }
}
