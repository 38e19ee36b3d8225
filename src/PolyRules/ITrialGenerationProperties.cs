using BGC.Parameters;

namespace PolyRules
{
    /// <summary>
    /// How the trials of a PolyRules dataset are made: from the JSON list, or at random.
    /// </summary>
    public interface ITrialGenerationProperties : IPropertyGroup
    {
    }
}
