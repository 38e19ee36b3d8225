namespace PolyRules
{
    /// <summary>
    /// One rule of a rule set: the answer must share <see cref="property"/> with the stimulus, or,
    /// when <see cref="inverse"/> is set, differ in it.
    /// </summary>
    public class PolyRulesSortRule
    {
        public PolyRulesMatchProperty property;
        public bool inverse;
    }
}
