// Stand-in for UnityEngine.Rendering.CompareFunction (Unity engine): depth/stencil comparison modes, as material property values.
namespace UnityEngine.Rendering
{
    /// <summary>Comparison used by depth and stencil tests.</summary>
    public enum CompareFunction
    {
        Disabled = 0,
        Never = 1,
        Less = 2,
        Equal = 3,
        LessEqual = 4,
        Greater = 5,
        NotEqual = 6,
        GreaterEqual = 7,
        Always = 8,
    }
}
