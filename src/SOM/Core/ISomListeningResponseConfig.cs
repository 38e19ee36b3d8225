namespace SOM.Core
{
    /// <summary>
    /// The Continue button that ends a Listening trial.
    /// </summary>
    public interface ISomListeningResponseConfig : ISomResponseConfig
    {
        string ContinueButtonLabel { get; }
    }
}
