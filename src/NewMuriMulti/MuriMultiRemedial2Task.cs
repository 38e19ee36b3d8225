namespace NewMuriMulti
{
    /// <summary>
    /// The second remedial phase, on the "remedial2" trials, run only right after a failed practice.
    /// </summary>
    public class MuriMultiRemedial2Task : MuriMultiRemedialTask
    {
        protected override string Phase => "Remedial2";
    }
}
