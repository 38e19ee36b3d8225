using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// One n-back trial as its view shows it: the item, its size scale, and how long the feedback
    /// lingers.
    /// </summary>
    public class CoreNBackViewConfig : ITaskViewConfig
    {
        public string item;
        public float scale = 1f;
        public float feedbackTime;
    }
}
