using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// MART task controller config.
    /// </summary>
    public class MARTTaskControllerConfig : ITaskControllerConfig
    {
        /// <summary>
        /// Both fields are passed to MARTTaskProvider when tasks are built.
        /// </summary>
        public MARTTaskControllerViewElements viewElements;
        public MARTTaskConfig taskConfig;
    }
}
