namespace Skin
{
    /// <summary>
    /// The look a task scene is given.
    /// </summary>
    public enum SkinType
    {
        Default
    }
}
