using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// Transform that regulates an assessment's stimulus level; the battery runner appends one to
    /// assessments that have none. It keeps its title and the collection it belongs to.
    /// </summary>
    public class LevelRegulatorTransform : CommonPropertyGroup
    {
        public string ItemTitle { get; set; }

        public IPropertyGroup Parent { get; private set; }

        public void SetParent(IPropertyGroup parent) => Parent = parent;
    }
}
