namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubResponderConfig</c> subclasses <c>GeneralTaskResponderConfig</c> to provide
    /// configuration properties for a <c>MuriHubResponder</c>.  The config defines the
    /// factory types to use when creating the response view.
    /// </summary>
    public class MuriHubResponderConfig : GeneralTaskResponderConfig
    {
        public MuriHubTimingConfig timingConfig;
    }
}
