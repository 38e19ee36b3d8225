namespace DmccAxCpt
{
    /// <summary>
    /// Second practice phase, run on the practice2 trials; scored as the first.
    /// </summary>
    public class DmccAxCptPractice2Task : DmccAxCptPracticeTask
    {
    }
}
