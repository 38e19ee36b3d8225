using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// A trial of a "squared" task: a general trial that keeps the compressed config its builder
    /// gives it when it is created.
    /// </summary>
    public class SquaredTaskTrial : GeneralTaskTrial
    {
        /// <summary>
        /// The task config's compressed config, or null when the task config has none.
        /// </summary>
        protected SquaredCompressedConfig CompressedConfig { get; private set; }

        public void SetCompressedConfig(SquaredCompressedConfig compressedConfig)
        {
            CompressedConfig = compressedConfig;
        }
    }
}
