namespace NewMuri
{
    /// <summary>
    /// The compressed-layout settings of a "squared" task (Simon, Stroop and Flanker squared),
    /// carried from the task config to each of its trials. It holds no settings yet: nothing reads
    /// one.
    /// </summary>
    public class SquaredCompressedConfig
    {
    }
}
