namespace NewMNRead
{
    /// <summary>
    /// The MNRead scene's view.
    /// </summary>
    public class NewMNReadTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public NewMNReadViewElements ReadingElements;
    }
}
