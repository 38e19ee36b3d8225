namespace KAUI
{
    /// <summary>
    /// A named event of a keyframe sequence, fired when the sequence reaches its time (seconds from
    /// the start of the sequence).
    /// </summary>
    public class TKeyframeSequenceEventNode
    {
        public float time;
        public string eventName;
    }
}
