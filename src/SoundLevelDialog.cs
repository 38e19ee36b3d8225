using System;
using BGC.UI.Panels;

/// <summary>
/// Warning screen shown before a stage when the sound level is wrong. Only the flag that asks for
/// it is kept: no sound-level monitor raises it on this platform, so it stays false unless set; the
/// screen itself is not in the build.
/// </summary>
public class SoundLevelDialog : ModePanel
{
    public override void FocusAcquired() => throw new NotSupportedException("SoundLevelDialog");
    public override void FocusLost() => throw new NotSupportedException("SoundLevelDialog");
    public void Show() => throw new NotSupportedException("SoundLevelDialog");

    /// <summary>
    /// Whether the warning is due before the next stage; the battery runner shows it while set.
    /// </summary>
    public static bool ShouldShow { get; set; }
}
