/*
 * Holds the runner-game settings for a stage. The class attributes give each editable field its
 * label, default, limits and unit. DisplayInputField binds each property to one of those fields.
 * The group also names the scene to load and converts the feedback volume from decibels to a
 * linear gain.
 */
using BGC.Parameters;
using UnityEngine;



[PropertyChoiceTitle("Runner", "Runner")]
[DoubleFieldDisplay("TimeBetweenStreaks", "Time between streaks", 500, 0, 10000, "ms")]
[DoubleFieldDisplay("postStimIntervalStartValue", "Post Stimulus Interval at start (reaction time)", 500, double.MinValue, double.MaxValue, "ms")]
[DoubleFieldDisplay("postStimIntervalMin", "Post Stimulus Interval Min", 500, double.MinValue, double.MaxValue, "ms")]
[DoubleFieldDisplay("postStimIntervalMax", "Post Stimulus Interval Max", 2000, double.MinValue, double.MaxValue, "ms")]
[IntFieldDisplay("postStimIntervalUpdateRate", "Post Stimulus Interval update rate", 10, int.MinValue, int.MaxValue, "trials")]
[BoolDisplay("UnloadGameSceneOnFinish", "Unload game scene when done", true)]
[DoubleFieldDisplay("FeedbackVolumeDB", "Feedback Volume", -20, -80, 0, "dB")]
[IntFieldDisplay("Streaks", "Number of streaks", 5, 1, int.MaxValue)]
[IntFieldDisplay("TrialsPerStreak", "Number of trials per streaks", 3, 1, int.MaxValue)]
public class RunnerGamifiedPropertyGroup : CommonGamifiedPropertyGroup
{
    /// <summary>
    /// A plain field that is not bound to any display entry.
    /// </summary>
    public double postStimInterval;

    [AppendSelection(typeof(GameOptionCollectionRunner))]
    public GameOptionCollectionRunner GameOptionCollection { get; set; }

    public override string GameSceneName => "GamifiedRunnerTaskScene";

    [DisplayInputField("UnloadGameSceneOnFinish")]
    public override bool UnloadGameSceneOnFinish { get; set; }

    [DisplayInputField("postStimIntervalStartValue")]
    public double postStimIntervalStartValue { get; set; }

    [DisplayInputField("postStimIntervalMin")]
    public double postStimIntervalMin { get; set; }

    [DisplayInputField("postStimIntervalMax")]
    public double postStimIntervalMax { get; set; }

    [DisplayInputField("postStimIntervalUpdateRate")]
    public int postStimIntervalUpdateRate { get; set; }

    [DisplayInputField("TimeBetweenStreaks")]
    public double TimeBetweenStreaks { get; set; }

    [DisplayInputField("FeedbackVolumeDB")]
    public double FeedbackVolumeDB { get; set; }

    /// <summary>
    /// Key property bound to the FeedbackVolumeDB display entry, next to its value property.
    /// </summary>
    [DisplayInputFieldKey("FeedbackVolumeDB")]
    public string FeedbackVolumeDBKey { get; set; }

    /// <summary>
    /// These initializers match the attribute defaults of 5 streaks and 3 trials per streak.
    /// </summary>
    [DisplayInputField("Streaks")]
    public int Streaks { get; set; } = 5;

    [DisplayInputField("TrialsPerStreak")]
    public int TrialsPerStreak { get; set; } = 3;

    public float GetFeedbackVolumeLinear()
    {
        // This applies 10^(dB/20), so -20 dB gives 0.1 and 0 dB gives 1. The clamp caps any higher
        // value at 1.
        return Mathf.Clamp01(Mathf.Pow(10f, (float)FeedbackVolumeDB / 20f));
    }

}
