/*
 * Holds the view elements and task config that the controller hands to its task builder.
 */
using TaskPattern;

namespace PolyRules
{
    public class PolyRulesTaskControllerConfig : ITaskControllerConfig
    {
        public PolyRulesTaskControllerViewElements viewElements;
        public PolyRulesTaskConfig taskConfig;
    }
}
