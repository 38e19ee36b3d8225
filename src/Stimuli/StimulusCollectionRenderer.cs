using System;
using BGC.Audio;

namespace Stimuli
{
    /// <summary>
    /// Synthesizes the sounds of a stimulus collection, draws their plots and saves them as WAV
    /// files. The stimulus synthesis and rendering are not in this fragment.
    /// </summary>
    public class StimulusCollectionRenderer
    {
        /// <summary>
        /// The error of the last build, or null.
        /// </summary>
        public string errorReport;

        public void BuildSet(bool[] intervals) => throw new NotSupportedException("StimulusCollectionRenderer.BuildSet");

        public bool SoundReady(int interval) => throw new NotSupportedException("StimulusCollectionRenderer.SoundReady");

        public StimulusGraphic GenerateGraphic(int interval, PlotType plotType, AudioChannel channel) =>
            throw new NotSupportedException("StimulusCollectionRenderer.GenerateGraphic");

        public IBGCStream GetClip(int index) => throw new NotSupportedException("StimulusCollectionRenderer.GetClip");

        public void Save(int interval, string path) => throw new NotSupportedException("StimulusCollectionRenderer.Save");
    }
}
