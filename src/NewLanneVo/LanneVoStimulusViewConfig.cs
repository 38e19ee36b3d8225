using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoStimulusViewConfig : ITaskViewConfig
    {
        /// <summary>
        /// The current trial's left and right sprites.
        /// </summary>
        public LanneVoItemConfig itemConfig;
    }
}
