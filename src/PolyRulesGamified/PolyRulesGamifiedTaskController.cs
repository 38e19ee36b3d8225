using PolyRules;

namespace PolyRulesGamified
{
    /// <summary>
    /// The gamified PolyRules controller: the PolyRules runs on the task screen, which both
    /// variants share, while GameSceneManager keeps the game scene around them. The game scene's
    /// own content is not part of this build.
    /// </summary>
    public class PolyRulesGamifiedTaskController : PolyRulesTaskController
    {
    }
}
