namespace SimpleStimulusResponse.Task.Logging.Events
{
    /// <summary>
    /// A logged event that carries one value.
    /// </summary>
    public class SimpleStimulusResponseValueEvent
    {
        public object Value { get; }

        public SimpleStimulusResponseValueEvent(object value)
        {
            Value = value;
        }
    }
}
