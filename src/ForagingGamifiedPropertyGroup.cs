/*
 * Holds the editable settings of the classic foraging game: its scene name, whether to unload that
 * scene when done, and the player, line, safe-zone, segment and randomness values.
 */
using BGC.Parameters;

[PropertyChoiceTitle("Foraging Classic", "ForagingClassic", ChoiceRenderingModifier.Default)]
[BoolDisplay("UnloadGameSceneOnFinish", "Unload game scene when done", true)]
[DoubleFieldDisplay(nameof(PlayerSize), "Player size", 1, 1, double.MaxValue)]
[DoubleFieldDisplay(nameof(LineSize), "Line size", 1, 0.1f, double.MaxValue)]
[DoubleFieldDisplay(nameof(Randomness), "Line randomness", 0.2f, 0, 1)]
[DoubleFieldDisplay(nameof(SafeZone), "Safe zone size", 2, 1, double.MaxValue)]
[IntFieldDisplay(nameof(Segments), "Number of segments", 3, 1, int.MaxValue)]
public class ForagingGamifiedPropertyGroup : CommonGamifiedPropertyGroup
{
    public override string GameSceneName => "GamifiedForagingTaskScene";
    
    [DisplayInputField(nameof(UnloadGameSceneOnFinish))]
    public override bool UnloadGameSceneOnFinish { get; set; }
    
    [DisplayInputField("PlayerSize")]
    public double PlayerSize { get; set; } = 1;
    
    [DisplayInputField("LineSize")]
    public double LineSize { get; set; } = 1;
    
    [DisplayInputField("SafeZone")]
    public double SafeZone { get; set; } = 2;
    
    [DisplayInputField("Segments")]
    public int Segments { get; set; } = 3;
    
    [DisplayInputField("Randomness")]
    public double Randomness { get; set; } = 1;
}
