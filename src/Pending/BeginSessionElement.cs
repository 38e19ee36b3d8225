// Pending: temporary until src/Study/ compiles (the study issue); delete then.
namespace Study
{
    /// <summary>
    /// A protocol element that begins a session with a message.
    /// </summary>
    public class BeginSessionElement
    {
        public string message;
    }
}
