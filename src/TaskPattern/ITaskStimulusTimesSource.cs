namespace TaskPattern
{
    /// <summary>
    /// A stimulus view that records when its stimulus was presented.
    /// </summary>
    public interface ITaskStimulusTimesSource
    {
        double GetPresentationTime();
    }
}
