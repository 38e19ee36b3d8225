namespace SOM.Core
{
    /// <summary>
    /// A MART trial plays one clip set, its instruments in parallel.
    /// </summary>
    public interface ISomMartStimulusConfig : ISomStimulusConfig
    {
        SomStimulusClipsInfo ClipSet { get; }
    }
}
