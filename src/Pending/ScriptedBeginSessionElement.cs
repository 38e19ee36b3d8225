// Pending: temporary until src/Study/ compiles (the study issue); delete then.
namespace Study
{
    /// <summary>
    /// A protocol element that begins a session with a message, its progression left to scripts.
    /// </summary>
    public class ScriptedBeginSessionElement
    {
        public string message;
    }
}
