using BGC.Audio;
using BGC.Parameters;

using Stimuli;
using Stimuli.Transforms;

/// <summary>
/// Per-segment audio filter selected in the task configuration. The segment index chooses the
/// parameter value.
/// </summary>
[PropertyGroupTitle("Filter", "Foraging")]
public abstract class ForagingFilter : CommonPropertyGroup
{
    /// <summary>
    /// Returns a audio transform based on the index of the segment and the current stream
    /// </summary>
    /// <param name="index"></param>
    /// <param name="stream"></param>
    /// <returns></returns>
    public abstract Stimuli.Transforms.TransformBase GetFilter(int index, IBGCStream stream);
}

[PropertyChoiceTitle("Volume")]
public class ForagingFilterVolume : ForagingFilter
{
    [AppendSelection(typeof(SimpleDoubleListSteps))]
    public ISimpleDoubleStepTemplate ValueList { get; set; }


    public override TransformBase GetFilter(int index, IBGCStream stream)
    {
        // Initialises the value list on every call, so GetValue starts from a fresh state.
        ValueList.Initialize();
        var control = new LevelRegulatorTransform();
        // The peak volume is the largest channel volume, starting from a floor of -100.
        double maxVolume = -100;
        foreach (double volume in stream.GetVolume())
        {
            if (volume > maxVolume) maxVolume = volume;
        }
        // Target level = the list value for this segment × that peak.
        control.StimulusLevel = new FixedStimulusLevel() { Value = ValueList.GetValue(index) * maxVolume };
        return control;
    }
}
