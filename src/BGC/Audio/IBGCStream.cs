namespace BGC.Audio
{
    /// <summary>
    /// A stream of audio samples, interleaved by channel, read from its start after Reset.
    /// </summary>
    public interface IBGCStream
    {
        int Channels { get; }

        /// <summary>
        /// The stream's length in sample frames (samples per channel).
        /// </summary>
        int TotalSamples { get; }

        float SamplingRate { get; }

        /// <summary>
        /// Copies up to count samples into data from offset on; returns how many were read.
        /// </summary>
        int Read(float[] data, int offset, int count);

        void Reset();
    }
}
