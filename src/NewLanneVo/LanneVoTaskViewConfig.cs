using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoTaskViewConfig : ITaskViewConfig
    {
        /// <summary>
        /// Whether the block shows its progress; the spelling matches the builders that set it.
        /// </summary>
        public bool includeProgess;
    }
}
