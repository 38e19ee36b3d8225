using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// A trial's shapes and rule, and the settings the response view runs it with.
    /// </summary>
    public class PolyRulesTaskResponseViewConfig : ITaskViewConfig
    {
        public PolyRulesTaskViewItemConfig ItemConfig;
        public bool Swap;
        public PolyRulesTaskConfig TaskConfig;
    }
}
