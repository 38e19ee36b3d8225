using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using Downloadable;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// Everything the MNRead task runs with: the sentences file, how the print size is shown, the
    /// order of the sentences, the screen's physical size in inches and viewing distance in cm, the
    /// difficulty algorithm and the size source bound to it, the scotoma (VR), and the timing.
    /// </summary>
    public class NewMNReadTaskConfig : ITaskConfig
    {
        public NewMNReadTaskBuilderConfig BuilderConfig;
        public PartLoggingMeta LoggingMeta;
        public bool UseTutorial;
        public NewMNReadTaskStageInfo.ButtonLayout ButtonLayout;
        public DownloadableFileRaw RawDownloadedTaskData;
        public INewMNReadStimulusDisplayOptions StimulusDisplayOptions;
        public IItemSelector ItemSelector;
        public float PhysicalWidth;
        public float PhysicalHeight;
        public float ViewingDistance;
        public IXRPsysScotomaProperties ScotomaProperties;
        public bool VREnabled;
        public IValueSource SizeValueSource;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public GeneralTaskTimingConfig TimingConfig;
    }
}
