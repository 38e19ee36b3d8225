namespace TaskPattern
{
    /// <summary>
    /// Marker for the data a view needs to show feedback after a trial.
    /// </summary>
    public interface ITaskTrialFeedbackProperties
    {
    }
}
