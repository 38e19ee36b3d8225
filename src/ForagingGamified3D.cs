/*
 * Extends the classic foraging settings with win and lose score values, each editable from 0 to 1,
 * and loads a separate 3D game scene.
 */
using BGC.Parameters;

[PropertyChoiceTitle("Foraging 3D", "", ChoiceRenderingModifier.Default)]
[DoubleFieldDisplay("ScoreWin", "Score win", 0.2, 0, 1)]
[DoubleFieldDisplay(nameof(ScoreLose), "Score Lose", 0.2, 0, 1)]
public class ForagingGamified3D : ForagingGamifiedPropertyGroup
{
    public override string GameSceneName => "GamifiedForagingTaskScene3D";
        
    [DisplayInputField(nameof(ScoreWin))]
    public double ScoreWin { get; set; } = 0.2f;
    
    [DisplayInputField(nameof(ScoreLose))]
    public double ScoreLose { get; set; } = 0.2f;
}
