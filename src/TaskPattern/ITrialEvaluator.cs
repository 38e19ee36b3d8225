namespace TaskPattern
{
    /// <summary>
    /// Marker for a dataset's trial evaluator; each task calls its own Evaluate signature.
    /// </summary>
    public interface ITrialEvaluator
    {
    }
}
