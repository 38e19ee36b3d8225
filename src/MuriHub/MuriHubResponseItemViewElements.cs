namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubResponseItemViewElements</c> subclasses <c>GeneralTaskResponseViewElements</c>
    /// to provide an unique element for our response view.
    /// </summary>
    public class MuriHubResponseItemViewElements : GeneralTaskResponseViewElements
    {
    }
}
