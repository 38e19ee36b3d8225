namespace CoreSequence
{
    /// <summary>
    /// A named event sent by SimpleSequence.AddEvent to the views' HandleSequenceEvent.
    /// </summary>
    public class SequenceEvent : ISequenceEvent
    {
        public SequenceEvent(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
