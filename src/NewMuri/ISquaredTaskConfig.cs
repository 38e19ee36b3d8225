namespace NewMuri
{
    /// <summary>
    /// The task config of a "squared" task: it carries the compressed config its builders hand to
    /// every trial (SquaredTaskTrial.SetCompressedConfig).
    /// </summary>
    public interface ISquaredTaskConfig
    {
        SquaredCompressedConfig CompressedConfig { get; set; }
    }
}
