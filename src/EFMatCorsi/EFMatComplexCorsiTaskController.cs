namespace EFMatCorsi
{
    /// <summary>
    /// The complex Corsi span. Its distractor between sequences is nowhere in this fragment, so it
    /// runs the sequences as the simple span does (the config's complex flags are carried along).
    /// </summary>
    public class EFMatComplexCorsiTaskController : EFMatCorsiTaskController
    {
    }
}
