namespace NewMuriHub
{
    /// <summary>
    /// Marks the view the hub's responder listens to: the hub's response view.
    /// </summary>
    public interface IMuriHubResponderSource
    {
    }
}
