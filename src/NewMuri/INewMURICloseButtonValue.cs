namespace NewMuri
{
    /// <summary>
    /// A stage info that says whether its MURI task screen shows a close button.
    /// </summary>
    public interface INewMURICloseButtonValue
    {
        bool EnableCloseButton { get; }
    }
}
