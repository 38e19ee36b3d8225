namespace BGC.Audio
{
    /// <summary>
    /// A stream of audio samples, interleaved by channel.
    /// </summary>
    public interface IBGCStream
    {
        int Channels { get; }

        /// <summary>
        /// All samples of all channels.
        /// </summary>
        int TotalSamples { get; }

        /// <summary>
        /// Copies up to count samples into data from offset; returns how many were read.
        /// </summary>
        int Read(float[] data, int offset, int count);
    }
}
