/*
 * Defines the runner stage list, which accepts setup and closure entries. The setup entry holds
 * timer, speed and streak count. The closure entry controls whether an end screen appears.
 */
using System.Collections.Generic;
using BGC.Parameters;

[PropertyGroupTitle("StageCollection")]
[PropertyChoiceTitle("Default")]
public class GameOptionCollectionRunner : GameOptionCollectionBase
{
    [PropertyGroupList("Stages", true)]
    [AppendAddition(typeof(GamifiedOptionStartRunner), typeof(GamifiedOptionEndRunner))]
    public override List<GamifiedOptionBase> GamifiedOptions { get; set; }
}


/// <summary>
/// The display attributes give the editing defaults and limits. Speed must be at least 0, the timer
/// at least 0, and streaks at least 1.
/// </summary>
[PropertyChoiceTitle("Setup")]
[DoubleFieldDisplay("Speed", "Speed", 10, 0, double.MaxValue)]
[IntFieldDisplay("Timer", "Timer (s)", 0, 0, int.MaxValue)]
[IntFieldDisplay("Streaks", "Number total of streaks", 5, 1, int.MaxValue)]
public class GamifiedOptionStartRunner : GamifiedOptionBase
{
    /// <summary>
    /// The property initializers repeat the attribute defaults, so new objects and the display
    /// agree.
    /// </summary>
    [DisplayInputField("Timer")] public int Timer { get; set; } = 0;
    [DisplayInputField("Speed")] public double Speed { get; set; } = 10;

    [DisplayInputField("Streaks")]
    public int Streaks { get; set; } = 5;
}


[PropertyChoiceTitle("Closure")]
[BoolDisplay("ShowEndScreen", "Show end screen on stage end", true)]
public class GamifiedOptionEndRunner : GamifiedOptionBase
{
    [DisplayInputField("ShowEndScreen")] public bool ShowEndScreen { get; set; } = true;
}
