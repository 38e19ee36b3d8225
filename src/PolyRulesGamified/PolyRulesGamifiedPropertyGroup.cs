using BGC.Parameters;

namespace PolyRulesGamified
{
    /// <summary>
    /// The PolyRules game's settings: its game scene.
    /// </summary>
    [PropertyChoiceTitle("PolyRules Gamified Properties", "PolyRulesGamifiedPropertyGroup")]
    public class PolyRulesGamifiedPropertyGroup : CommonGamifiedPropertyGroup
    {
        public override string GameSceneName => "PolyRulesGamifiedGameScene";
    }
}
