// Pending: temporary until src/Study/ compiles (the study issue); delete then.
namespace Study
{
    /// <summary>
    /// A protocol element that shows a message, as a break of timeLimit seconds.
    /// </summary>
    public class MessageSessionElement
    {
        public string message;
        public float timeLimit;
        public bool autoProgress;
        public bool preventSkip;
    }
}
