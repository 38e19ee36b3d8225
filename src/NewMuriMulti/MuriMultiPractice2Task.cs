namespace NewMuriMulti
{
    /// <summary>
    /// The second practice phase, on the "practice2" trials; failed like the first.
    /// </summary>
    public class MuriMultiPractice2Task : MuriMultiPracticeTask
    {
        protected override string Phase => "Practice2";
    }
}
