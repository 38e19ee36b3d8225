using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// The choice of screen shown after each stage's feedback data arrives.
    /// </summary>
    public interface IAdhdProgressionEndLevelScreenProperties : IPropertyGroup
    {
    }
}
