namespace CoreStyle
{
    /// <summary>
    /// Root of a styled screen. Its styling is not in this fragment; it names the resource
    /// providers a screen's styles may come from.
    /// </summary>
    public class StyledRoot
    {
        public enum ResourceProviderType
        {
            Default,
            Adhd,
            AdhdNew
        }
    }
}
