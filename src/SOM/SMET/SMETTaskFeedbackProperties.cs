namespace SOM.SMET
{
    /// <summary>
    /// The feedback after a SMET trial.
    /// </summary>
    public class SMETTaskFeedbackProperties : SOM.Core.SomTaskFeedbackProperties
    {
    }
}
