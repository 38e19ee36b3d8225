using PolyRules;

namespace PolyRulesGamified
{
    /// <summary>
    /// The view elements and task settings of the gamified PolyRules controller.
    /// </summary>
    public class PolyRulesGamifiedTaskControllerConfig : PolyRulesTaskControllerConfig
    {
    }
}
