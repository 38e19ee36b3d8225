// Stand-in for UnityEngine.TextAnchor (Unity engine, text module): where text, or a layout group's children, sit in
// their rectangle. Kept beside the UI text stand-in that uses it.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
