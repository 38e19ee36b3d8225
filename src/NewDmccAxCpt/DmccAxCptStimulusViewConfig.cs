using TaskPattern;
using DmccAxCpt;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The stimulus view's settings for the current trial.
    /// </summary>
    public class DmccAxCptStimulusViewConfig : ITaskViewConfig
    {
        public DmccAxCptItemConfig itemConfig;
    }
}
