namespace BGC.Audio
{
    /// <summary>
    /// A sound to play: a stream of audio samples, interleaved by channel, with a length, read from
    /// its start after Reset.
    /// </summary>
    public interface IBGCStream
    {
        int Channels { get; }

        float SamplingRate { get; }

        /// <summary>
        /// All samples of all channels.
        /// </summary>
        int TotalSamples { get; }

        /// <summary>
        /// Copies up to count samples into data from offset; returns how many were read.
        /// </summary>
        int Read(float[] data, int offset, int count);

        /// <summary>
        /// Length in seconds.
        /// </summary>
        double Duration();

        /// <summary>
        /// Goes back to the start.
        /// </summary>
        void Reset();
    }
}
