using System;

namespace BGC.Audio
{
    /// <summary>
    /// A stream over samples held in memory, optionally scaled by a gain.
    /// </summary>
    public class SampleStream : IBGCStream
    {
        private readonly float[] samples;
        private readonly float gain;
        private int position;

        public int Channels { get; }
        public int TotalSamples => samples.Length / Channels;
        public float SamplingRate { get; }

        public SampleStream(float[] samples, int channels, float samplingRate, float gain = 1f)
        {
            this.samples = samples;
            this.gain = gain;
            Channels = channels;
            SamplingRate = samplingRate;
        }

        /// <summary>
        /// The same samples at another gain, from the start.
        /// </summary>
        public SampleStream WithGain(float newGain) => new SampleStream(samples, Channels, SamplingRate, gain * newGain);

        /// <summary>
        /// Length in seconds.
        /// </summary>
        public double Duration() => TotalSamples / (double)SamplingRate;

        public int Read(float[] data, int offset, int count)
        {
            int read = Math.Max(0, Math.Min(count, samples.Length - position));
            for (int i = 0; i < read; i++)
            {
                data[offset + i] = samples[position + i] * gain;
            }
            position += read;
            return read;
        }

        public void Reset()
        {
            position = 0;
        }
    }
}
