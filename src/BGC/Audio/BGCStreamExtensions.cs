using System;
using System.Collections.Generic;

namespace BGC.Audio
{
    /// <summary>
    /// Measures of a stream.
    /// </summary>
    public static class BGCStreamExtensions
    {
        /// <summary>
        /// Each channel's RMS level in dB (full scale 0 dB); a silent channel gives -100. The stream
        /// is read from its start and reset after.
        /// </summary>
        public static IEnumerable<double> GetVolume(this IBGCStream stream)
        {
            stream.Reset();
            double[] sums = new double[stream.Channels];
            float[] buffer = new float[1024 * stream.Channels];
            long frames = 0;
            for (int read = stream.Read(buffer, 0, buffer.Length); read > 0; read = stream.Read(buffer, 0, buffer.Length))
            {
                for (int i = 0; i < read; i++)
                {
                    sums[i % stream.Channels] += buffer[i] * buffer[i];
                }
                frames += read / stream.Channels;
            }
            stream.Reset();

            var levels = new List<double>();
            foreach (double sum in sums)
            {
                double rms = frames > 0 ? Math.Sqrt(sum / frames) : 0;
                levels.Add(rms > 1e-5 ? 20 * Math.Log10(rms) : -100);
            }
            return levels;
        }
    }
}
