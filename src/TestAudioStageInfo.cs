using BGC.Parameters;
using Stimuli;

/// <summary>
/// The audio check: the user records RecordTime seconds from the microphone and plays them back
/// before going on. In the global namespace, where its screen finds it.
/// </summary>
[PropertyChoiceTitle("Audio Test", "TestAudio")]
[PropertyChoiceInfo("Records from the microphone and plays the recording back")]
[DoubleFieldDisplay("RecordTime", "Record Time", 5, 1, 60, "s")]
public class TestAudioStageInfo : BatteryStageInfo
{
    public TestAudioStageInfo()
    {
        this.InitializeProperties();
    }

    public override string DisplayStageTypeText => "Audio Test";
    public override string DisplayText => DisplayStageTypeText;
    public override string DisplayName => DisplayStageTypeText;

    [DisplayInputField("RecordTime")] public double RecordTime { get; set; }
}
