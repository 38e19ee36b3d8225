/*
 * Reads a whole 16-bit PCM WAV byte array into an in-memory SampleStream: after checking the
 * RIFF/WAVE header it walks the chunks, takes the format from "fmt " and returns at the first
 * "data" chunk.
 */
using System;
using System.Text;

namespace BGC.Audio
{
    /// <summary>
    /// Reads a 16-bit PCM WAV file into a stream.
    /// </summary>
    public static class WavStreamReader
    {
        /// <summary>
        /// Throws FormatException for data that is not a 16-bit PCM WAV file.
        /// </summary>
        public static SampleStream Read(byte[] wav)
        {
            if (wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wav, 8, 4) != "WAVE")
            {
                throw new FormatException("Not a WAV file.");
            }
            int channels = 0, rate = 0, bits = 0;
            // Each chunk is an 8-byte header (id, then little-endian size) followed by its body,
            // so the next chunk starts 8 + size bytes later.
            for (int chunk = 12; chunk + 8 <= wav.Length; chunk += 8 + BitConverter.ToInt32(wav, chunk + 4))
            {
                string id = Encoding.ASCII.GetString(wav, chunk, 4);
                int size = BitConverter.ToInt32(wav, chunk + 4);
                if (id == "fmt ")
                {
                    // Offsets inside the "fmt " chunk: the format tag sits at +8, channels at +10,
                    // sample rate at +12 and bits per sample at +22.
                    channels = BitConverter.ToInt16(wav, chunk + 10);
                    rate = BitConverter.ToInt32(wav, chunk + 12);
                    bits = BitConverter.ToInt16(wav, chunk + 22);
                }
                else if (id == "data")
                {
                    // If "fmt " has not come before "data", bits is still 0 and this throws.
                    if (bits != 16 || channels < 1)
                    {
                        throw new FormatException("Only 16-bit PCM WAV files are read.");
                    }
                    // The sample count is capped by the bytes actually left, so a size of 1000
                    // with only 600 bytes remaining gives 300 samples.
                    float[] samples = new float[Math.Min(size, wav.Length - chunk - 8) / 2];
                    for (int i = 0; i < samples.Length; i++)
                    {
                        // Dividing by 32768 maps -32768 to -1.0 and 32767 to just under 1.0.
                        samples[i] = BitConverter.ToInt16(wav, chunk + 8 + 2 * i) / 32768f;
                    }
                    return new SampleStream(samples, channels, rate);
                }
            }
            throw new FormatException("The WAV file has no data.");
        }
    }
}
