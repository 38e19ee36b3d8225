namespace SOM.Listening
{
    /// <summary>
    /// The feedback after a Listening trial.
    /// </summary>
    public class SOMListeningTaskFeedbackProperties : SOM.Core.SomTaskFeedbackProperties
    {
    }
}
