using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// The choice of screen shown once the session is complete.
    /// </summary>
    public interface IAdhdProgressionEndSessionScreenProperties : IPropertyGroup
    {
    }
}
